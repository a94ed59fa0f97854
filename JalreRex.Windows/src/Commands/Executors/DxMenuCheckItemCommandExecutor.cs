using System;
using DevExpress.Utils.Menu;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for DxMenuCheckItemCommandExecutor.
    /// </summary>
    public class DxMenuCheckItemCommandExecutor : DxMenuItemCommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (DXMenuCheckItem); }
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
            // A direct cast, so a target that is not a DXMenuCheckItem throws InvalidCastException
            // here rather than being skipped.
            DXMenuCheckItem t = (DXMenuCheckItem) target;

            if (t != null)
            {
                // ToolTip, LargeImage and image index updates match no case and are ignored.
                switch (commandProperty)
                {
                    case CommandUpdatableProperty.Enabled:
                        t.Enabled = (Boolean) value;
                        break;
                    // Check state is pushed only by this executor; the plain DXMenuItem executor
                    // has no Checked case.
                    case CommandUpdatableProperty.Checked:
                        t.Checked = (Boolean) value;
                        break;
                    case CommandUpdatableProperty.Image:
                        // There is no type test here: null clears the image, and a value that is
                        // not an image throws.
                        t.Image = (System.Drawing.Image) value;
                        break;
                    case CommandUpdatableProperty.Text:
                        t.Caption = (String) value;
                        break;
                    case CommandUpdatableProperty.Visible:
                        t.Visible = (Boolean) value;
                        break;
                }
            }
        }
    }
}
