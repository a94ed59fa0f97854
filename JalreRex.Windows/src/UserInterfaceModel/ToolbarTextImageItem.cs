#region Using directives

using System.Drawing;

using JalreRex.Windows.Core.EventArguments;

#endregion

namespace JalreRex.Windows.UserInterfaceModel
{
    ///<summary>
    /// Abstract base class denoting a toolbar item that can display either its text 
    /// or its image.
    ///</summary>
    public abstract class ToolbarTextImageItem : ToolbarTextItem
    {
        #region Instance variables
        //--------------------
        private ToolbarDisplay _display;
        private Image _image;
        #endregion "Instance variables"

        #region Instance properties
        //--------------------

        ///<summary>
        /// Specifies what this toolbar item display - text or graphic.
        ///</summary>
        public ToolbarDisplay Display
        {
            get { return _display; }
            set
            {
                // Raising only on an actual change keeps listeners from being notified when the
                // same display mode is assigned again.
                if (_display != value)
                {
                    // The previous value is captured before overwriting so the event carries both
                    // the old and the new display mode.
                    ToolbarDisplay oldDisplay = _display;
                    _display = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Display",
                       oldDisplay, _display));
                }
            }
        }

        /// <summary>
        /// The icon associated with the tool bar item.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                // This compares references, so assigning a different Image object with identical
                // pixels still counts as a change and raises the event.
                if (_image != value)
                {
                    Image oldImage = _image;
                    _image = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Image", oldImage,
                       _image));
                }
            }
        }
        #endregion "Instance properties"

        #region Constructors
        //--------------------
        ///<summary>
        /// Constructor
        ///</summary>
        public ToolbarTextImageItem(string name, string title, Toolbar parent) : base(name, title, parent)
        {
        }
        ///<summary>
        /// Constructor
        ///</summary>
        public ToolbarTextImageItem(string name, string title, string text, Image image, Toolbar parent)
           : base(name, title, text, parent)
        {
            // The field is set directly, so no PropertyChanged event is raised while the item is
            // being constructed.
            _image = image;
        }
        #endregion "Constructors"

    }
}
