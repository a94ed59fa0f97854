#region Using directives

using System;

using JalreRex.Windows.Core.EventArguments;
using JalreRex.Windows.Application;

#endregion

namespace JalreRex.Windows.UserInterfaceModel
{
    ///<summary>
    /// Defines base class of any element contained in User Interface model.
    ///</summary>
    public abstract class UIElement
    {
        #region Instance variables
        //--------------------

        private string _name;
        private string _title;
        private bool _visible;
        private string _status;

        #endregion "Instance variables"

        #region Events
        //--------------------

        ///<summary>
        /// Occurs when a property of the element changes
        ///</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion "Events"

        #region Instance properties
        //--------------------

        /// <summary>
        /// Specifies abosulte path of the element from the root of the UI model tree. 
        /// </summary>
        public abstract ValuePath CurrentPath { get; }

        /// <summary>
        /// Name of the element. Value shall not be null or empty. Contents of this property
        /// may be set only at the time of object initialization.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Null or empty names are rejected here, but the constructor assigns its name
                // argument without this check.
                if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException("value"); }

                // Culture-sensitive comparison decides whether the name changed, so strings the
                // current culture treats as equal do not raise an event.
                if (String.Compare(_name, value, StringComparison.CurrentCulture) != 0)
                {
                    string oldName = _name;
                    _name = value;

                    OnPropertyChanged(new PropertyChangedEventArgs("Name", oldName, value));
                }
            }
        }

        /// <summary>
        /// Title of the element. Contents of this property may be changed any time. For display
        /// purpose title shall be used as compared to name. Value shall not be null.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                // A null title is stored as an empty string, so Title never becomes null through
                // this setter.
                string title = value == null ? String.Empty : value;

                if (String.Compare(_title, title, StringComparison.CurrentCulture) != 0)
                {
                    string oldTitle = _title;
                    _title = title;

                    OnPropertyChanged(new PropertyChangedEventArgs("Title", oldTitle, title));
                }
            }
        }

        /// <summary>
        /// A brief message descrbing the status of an element that may be diaplyed on the status bar
        /// of the main window on which the element is container.
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                // Unlike Name and Title, Status uses plain string inequality and accepts null.
                if (_status != value)
                {
                    string oldStatus = _status;
                    _status = value;

                    OnPropertyChanged(new PropertyChangedEventArgs("Status", oldStatus, value));
                }
            }
        }

        /// <summary>
        /// Contains visibility state of an element.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    // Because a bool has only two values, the old value is always the negation of
                    // the new one.
                    OnPropertyChanged(new PropertyChangedEventArgs("Visible", !value, value));
                }
            }
        }

        #endregion "Instance properties"

        #region Constructors
        //--------------------
        ///<summary>
        /// Constructor
        ///</summary>
        public UIElement(string name, string title)
        {
            // These defaults are overwritten straight away for name and title, so only visibility
            // and status keep them; null arguments end up stored as null.
            _name = String.Empty;
            _title = "Untitled";
            _visible = true;
            _status = String.Empty;

            _name = name;
            _title = title;
        }
        #endregion "Constructors"
        #region Instance functions
        //-------------------- 

        /// <summary>
        ///  Fires PropertyChangedEvent
        /// </summary>
        /// <param name="e">PropertyChangedEventArgs</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Direct subscribers are notified first, and the application-wide notification is then
            // always sent, even when nobody is subscribed.
            if (PropertyChanged != null) { PropertyChanged(this, e); }

            ApplicationEventsManager.FireEventNotification("PropertyChanged", this, this);
        }

        #endregion "Instance functions"
    }
}
