using System;
using DevExpress.XtraBars;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for DxBarItemCommandExecutor.
    /// </summary>
    public class DxBarItemCommandExecutor : CommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (BarItem); }
        }

        /// <summary>
        /// Virtual function: Called when Command.AddCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="cmd"></param>
        /// <remarks>Default implementation just adds the target to the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetAdded(object target, Command cmd)
        {
            // Any BarItem is accepted here, including the sub, button and edit items whose
            // subclasses reuse this method.
            DevExpress.XtraBars.BarItem item = (DevExpress.XtraBars.BarItem) target;
            // Removing first leaves a single ItemClick subscription even if the same item is added
            // twice.
            item.ItemClick -= button_ItemClick;
            item.ItemClick += button_ItemClick;
            base.CommandTargetAdded(target, cmd);
        }

        /// <summary>
        /// Virtual function: Called when Command,RemoveCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="command"></param>
        /// <remarks>Default implementation removes the target from the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetRemoved(object target, Command command)
        {
          
            DevExpress.XtraBars.BarItem item = (DevExpress.XtraBars.BarItem) target;
            // Detaches the click so the removed item no longer runs the command.
            item.ItemClick -= button_ItemClick;
            base.CommandTargetRemoved(target, command);
        }

        private void button_ItemClick(object sender, ItemClickEventArgs e)
        {            
            // The command is looked up by e.Item, the clicked item, so one handler serves every
            // registered item.
            GetCommandForTarget(e.Item).DoExecute();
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
            // A soft cast, so a target that is not a BarItem is ignored.
            BarItem t = target as BarItem;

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
                    // A generic bar item takes no check state; DxBarButtonItemCommandExecutor
                    // handles Checked for check-style buttons.
                    case CommandUpdatableProperty.Checked:
                    case CommandUpdatableProperty.ImageIndex:
                    case CommandUpdatableProperty.LargeImageIndex:
                        break;
                }
            }
        }
    }
}
