#region Using directives

using System;

#endregion

namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Defines window which is used as tool to supply and retrieve data of contextual reference
    /// and shall be placed at designated location on the containing frame window.
    /// </summary>
    public class ToolWindow : BaseWindow
    {
        #region Instance variables
        //--------------------
        ToolWindowLocation _location;
        #endregion "Instance variables"

        #region Events
        //--------------------

        /// <summary>
        /// Occurs when the location of the tool window changes.
        /// </summary>
        public event EventHandler LocationChanged;
        #endregion "Events"

        #region Instance properties
        //--------------------
        /// <summary>
        /// Contains location of a tool window.
        /// </summary>
        public ToolWindowLocation Location
        {
            get { return _location; }
            set
            {
                // The events are raised only when the location actually differs, so reassigning
                // the same location notifies nobody.
                if (_location != value)
                {
                    ToolWindowLocation oldLocation = _location;
                    _location = value;

                    // LocationChanged is raised before the general PropertyChanged, so
                    // location-specific handlers run first and already see the new value.
                    OnLocationChanged(EventArgs.Empty);
                    OnPropertyChanged(new JalreRex.Windows.Core.EventArguments.PropertyChangedEventArgs("Location",
                        oldLocation, value));
                }
            }
        }
        #endregion "Instance properties"

        #region Constructors
        //--------------------

        ///<summary>
        /// Constructor
        ///</summary>
        public ToolWindow(string name, string title, ToolWindowLocation location, object uiInterface)
            : base(name, title, uiInterface)
        {
            _location = location;

        }

        #endregion "Constructors"

        #region Instance functions
        //--------------------

        public override bool Equals(object obj)
        {
            // Identity is the Name alone, so two tool windows with the same name compare equal
            // even when their location or title differ.
            if (obj == null || !(obj is ToolWindow)) { return false; }

            ToolWindow toolWindow = (ToolWindow)obj;
            // This throws if this window's Name is null, which the constructor allows because it
            // does not validate the name.
            return (this.Name.Equals(toolWindow.Name));
        }
        public override int GetHashCode()
        {
            // The hash is kept consistent with Equals by using the same Name; renaming a window
            // while it sits in a hashed collection makes it unfindable there.
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// Raises the LocationChanged Event. 
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnLocationChanged(EventArgs e)
        {
            if (LocationChanged != null)
            {
                LocationChanged(this, e);
            }
        }
        #endregion "Instance functions"
    }
}
