using System;
using DevExpress.XtraBars;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for DxBarSubItemCommandExecutor.
    /// </summary>
    public class DxBarSubItemCommandExecutor : DxBarItemCommandExecutor
    {
        /// <summary>
        /// Overridden so this executor reports its own type rather than the inherited
        /// DxBarItemCommandExecutor.
        /// </summary>
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (BarSubItem); }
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
            // A soft cast, so a target that is not a BarSubItem is ignored rather than raising an
            // error.
            BarSubItem t = target as BarSubItem;

            if (t != null)
            {
                switch (commandProperty)
                {
                    case CommandUpdatableProperty.Enabled:
                        // value must be a boxed Boolean; null or any other type throws when
                        // unboxed.
                        t.Enabled = (Boolean) value;
                        break;
                    case CommandUpdatableProperty.Visible:
                        // False maps to Never, so the item stays hidden even while the bar is
                        // being customized.
                        t.Visibility = ((Boolean) value ? BarItemVisibility.Always : BarItemVisibility.Never);
                        break;
                    case CommandUpdatableProperty.Text:
                        t.Caption = (String) value;
                        break;
                    case CommandUpdatableProperty.ToolTip:
                        t.Hint = (String) value;
                        break;
                    case CommandUpdatableProperty.Image:
                        // A null or non-image value leaves the current glyph in place.
                        if (value is System.Drawing.Image)
                            t.Glyph = (System.Drawing.Image) value;
                        break;
                    case CommandUpdatableProperty.LargeImage:
                        if (value is System.Drawing.Image)
                            t.LargeGlyph = (System.Drawing.Image) value;
                        break;
                    // A sub item keeps no check state here, and image indexes are not applied, so
                    // these updates are dropped.
                    case CommandUpdatableProperty.Checked:
                    case CommandUpdatableProperty.ImageIndex:
                    case CommandUpdatableProperty.LargeImageIndex:
                        break;
                }
            }
        }
    }
}
