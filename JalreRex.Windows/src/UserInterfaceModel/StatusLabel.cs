/*
 * A toolbar label for status text that starts out showing a default text.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    using System;

    public class StatusLabel : ToolbarLabel, IChildElement
    {
        #region Fields

        public const String DefaultText = "Ready";

        #endregion Fields

        #region Constructors

        public StatusLabel(String name, String title, Toolbar parent) : base(name, title, parent)
        {
            // Text starts as DefaultText whatever title is passed in.
            this.Text = DefaultText;
        }

        #endregion Constructors

        #region IChildElement Members

        /// <summary>
        /// Reimplements the interface member to return this label's own Parent.
        /// </summary>
        UIElement IChildElement.Parent
        {
            get
            {
                return this.Parent;
            }
        }

        #endregion IChildElement Members
    }
}
