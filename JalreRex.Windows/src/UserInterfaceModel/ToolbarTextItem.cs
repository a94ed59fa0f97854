#region Using directives

using System;

using JalreRex.Windows.Core.EventArguments;

#endregion

namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    ///  Abstract base class of a toolbar item that displays text only.
    /// </summary>
    public abstract class ToolbarTextItem : ToolbarItem
    {
        #region Instance variables
        //--------------------
        private string _text;
        #endregion "Instance variables"

        #region Instance properties
        //--------------------

        /// <summary>
        /// The text to be displayed for the item.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                // String inequality here compares contents ordinally, so only a real text
                // difference raises the event; null and empty count as different.
                if (_text != value)
                {
                    string oldtext = _text;
                    _text = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Text", oldtext, _text));
                }
            }
        }
        #endregion "Instance properties"

        #region Constructors
        //--------------------
        ///<summary>
        /// Constructor
        ///</summary>
        public ToolbarTextItem(string name, string title, Toolbar parent) : base(name, title, parent)
        {
            // Text starts empty rather than null for items built without text.
            _text = String.Empty;
        }
        ///<summary>
        /// Constructor
        ///</summary>
        public ToolbarTextItem(string name, string title, string text, Toolbar parent) : this(name, title, parent)
        {
            // The chained constructor has already set Text to empty; this overwrites it without
            // raising an event, and a null text argument is kept as null.
            _text = text;
        }
        #endregion "Constructors"
    }
}
