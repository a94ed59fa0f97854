/*
 * Carries the details of an application event: a name, source and target objects, and optionally
 * either a position index or an IAction. Which of the two extras is set depends on the constructor
 * used.
 */
namespace JalreRex.Windows.Application
{
    using System;
    using JalreRex.Windows.Actions;

    public class ApplicationEventEventArgs
    {
        private IAction _action;
        private int _index;
        private string _name;
        private object _sourceObject;
        private object _targetObject;

        public IAction Action
        {
            get { return _action; }
        }

        public int Index
        {
            get
            {
                return _index;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public object SourceObject
        {
            get { return _sourceObject; }
        }

        public object TargetObject
        {
            get
            {
                return _targetObject;
            }
        }

        public ApplicationEventEventArgs(string name, object sourceObject, object targetObject)
        {
            // Index defaults to -1 to mean no position was given; the index overload overwrites it
            // after this constructor has run.
            _index = -1;
            _name = string.Empty;
            // This replaces the empty-string default, so Name is null if null is passed.
            _name = name;
            _sourceObject = sourceObject;
            _targetObject = targetObject;
        }

        public ApplicationEventEventArgs(string name, object sourceObject, object targetObject, int index)
            : this(name, sourceObject, targetObject)
        {
            _index = index;
        }

        /// <summary>
        /// Action stays null unless this overload is used; this overload leaves Index at -1.
        /// </summary>
        public ApplicationEventEventArgs(string name, object sourceObject, object targetObject, IAction action)
            : this(name, sourceObject, targetObject)
        {
            _action = action;
        }
    }

}
