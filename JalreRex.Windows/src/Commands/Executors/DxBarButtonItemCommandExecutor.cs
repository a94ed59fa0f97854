using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for DxBarButtonItemCommandExecutor.
    /// </summary>
    public class DxBarButtonItemCommandExecutor : DxBarItemCommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (BarBaseButtonItem); }
        }

        /// <summary>
        /// Occurs when CommandUpdater updates the command's associated target.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="commandProperty">Name of the property that has been updated.</param>
        /// <param name="value">Updated value.</param>
        /// <seealso cref="UpdateCanExecute"/>
        /// <seealso cref="UpdateChecked"/>
        /// <seealso cref="UpdateDefault"/>
        /// <seealso cref="UpdateEnabled"/>
        /// <seealso cref="UpdateImageIndex"/>
        /// <seealso cref="UpdateLargeImageIndex"/>
        /// <seealso cref="UpdateRadioChecked"/>
        /// <seealso cref="UpdateText"/>
        /// <seealso cref="UpdateToolTip"/>
        /// <seealso cref="UpdateVisible"/>
        public override void UpdateCommandTarget(object target, CommandUpdatableProperty commandProperty,
                                                 object value)
        {
            // BarBaseButtonItem covers both plain and check-style bar buttons; a target of any
            // other type is ignored.
            BarBaseButtonItem t = target as BarBaseButtonItem;

            if (t != null)
            {
                switch (commandProperty)
                {
                    case CommandUpdatableProperty.Enabled:
                        t.Enabled = (Boolean) value;
                        break;
                    case CommandUpdatableProperty.Checked:
                        // Only check-style buttons take Down; for other styles the Checked value
                        // is dropped, so they never appear pressed.
                        if(t.ButtonStyle == BarButtonStyle.Check)
                        {
                          t.Down = (Boolean)value;
                        }
                        break;
                    case CommandUpdatableProperty.Visible:                        
                        // False maps to Never, so the button stays hidden even while the bar is
                        // being customized.
                        t.Visibility = ((Boolean)value ? BarItemVisibility.Always : BarItemVisibility.Never );                       
                        break;
                    case CommandUpdatableProperty.Text:
                        t.Caption = (String)value;
                        break;
                    case CommandUpdatableProperty.ToolTip:
                        t.Hint = (String)value;
                        break;
                    case CommandUpdatableProperty.Image:
                        // A null or non-image value leaves the current glyph in place.
                        if (value is System.Drawing.Image)
                            t.Glyph = (System.Drawing.Image) value;
                        break;
                    case CommandUpdatableProperty.LargeImage:
                        if (value is System.Drawing.Image)
                            t.LargeGlyph = (System.Drawing.Image)value;
                        break;
                    // Image indexes are not applied; glyphs come only from the Image and
                    // LargeImage updates.
                    case CommandUpdatableProperty.ImageIndex:
                    case CommandUpdatableProperty.LargeImageIndex:
                        break;
                }
            }
        }
    }
}
