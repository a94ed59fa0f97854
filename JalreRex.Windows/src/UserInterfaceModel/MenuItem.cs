/*
 * Models an item in a tree of menu items that may carry a command and reacts to click actions.
 * Each item keeps its parent and creates its child collection lazily, so its path from the root is
 * rebuilt by walking parents upward. A click runs the command when one is present and executable,
 * and either way reports what happened through the application event manager.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    using Actions;
    using Commands;
    using JalreRex.Windows.Application;
    using System;
    using System.Collections.Generic;

    public class MenuItem : UIElement, IParentElement, IChildElement, IActionableElement
    {
        #region Fields

        private ICommand _command;
        private MenuItemCollection _items;
        private MenuItem _parent;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// A null parent makes this a root item; the parent cannot change after construction.
        /// </summary>
        public MenuItem(string name, string title, MenuItem parent) : base(name, title)
        {
            this._parent = parent;
        }

        public MenuItem(string name, string title, ICommand command, MenuItem parent) : this(name, title, parent)
        {
            this._command = command;
        }

        #endregion Constructors

        #region Properties

        public ICommand Command
        {
            get
            {
                return this._command;
            }
            set
            {
                this._command = value;
            }
        }

        /// <summary>
        /// Built anew on every read from the chain of parent names, so for Open under File it
        /// yields File then Open.
        /// </summary>
        public override ValuePath CurrentPath
        {
            get
            {
                ValuePath paths = new ValuePath();
                paths.AddValues(this.GetParentNames(this));
                return paths;
            }
        }

        /// <summary>
        /// Created on first access, so reading Items on a leaf allocates an empty collection.
        /// </summary>
        public MenuItemCollection Items
        {
            get
            {
                if (this._items == null)
                {
                    this._items = new MenuItemCollection();
                }
                return this._items;
            }
        }

        public MenuItem Parent
        {
            get
            {
                return this._parent;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Recurses up to the root and appends each name on the way back, giving root-first order;
        /// a root item yields only its own name.
        /// </summary>
        private string[] GetParentNames(MenuItem item)
        {
            List<string> list = new List<string>();
            if (item.Parent != null)
            {
                list.AddRange(this.GetParentNames(item.Parent));
                list.Add(item.Name);
                return list.ToArray();
            }
            return new string[] { item.Name };
        }

        #endregion Methods

        #region IParentElement Members

        IElementCollection IParentElement.Items
        {
            get
            {
                return this.Items;
            }
        }

        #endregion IParentElement Members

        #region IChildElement Members

        UIElement IChildElement.Parent
        {
            get
            {
                return this.Parent;
            }
        }

        #endregion IChildElement Members

        #region IActionableElement Members

        /// <summary>
        /// Reachable only through the interface. A ClickAction with an executable command runs it
        /// and raises a Command notification that includes the action; otherwise a Click
        /// notification is raised without the action and nothing runs. Any other action type
        /// throws.
        /// </summary>
        void IActionableElement.PerformAction(IAction action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            if (action is ClickAction)
            {
                if (this.Command != null && this.Command.CanExecute())
                {
                    this.Command.Execute();
                    ApplicationEventsManager.FireEventNotification("Command", this.Parent, this, action);
                }
                else
                {
                    ApplicationEventsManager.FireEventNotification("Click", this.Parent, this);
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        #endregion IActionableElement Members
    }
}
