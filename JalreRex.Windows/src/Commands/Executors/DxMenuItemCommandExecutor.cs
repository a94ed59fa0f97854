using System;
using DevExpress.Utils.Menu;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for DxMenuItemCommandExecutor.
    /// </summary>
    public class DxMenuItemCommandExecutor : CommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (DXMenuItem); }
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
            // A direct cast, so DXMenuItem targets and their subclasses are accepted, and any
            // other type throws.
            DXMenuItem t = (DXMenuItem) target;

            if (t != null)
            {
                // Checked, ToolTip, LargeImage and index updates have no case here and are
                // ignored.
                switch (commandProperty)
                {
                    case CommandUpdatableProperty.Enabled:
                        t.Enabled = (Boolean) value;
                        break;
                    case CommandUpdatableProperty.Image:
                        // null clears the image, and a value that is not an image throws.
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

        /// <summary>
        /// Virtual function: Called when Command.AddCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="command"></param>
        /// <remarks>Default implementation just adds the target to the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetAdded(object target, Command command)
        {
            DXMenuItem item = (DXMenuItem) target;
            // Removing first leaves exactly one Click subscription if the same item is added
            // twice; removing a handler that is not attached does nothing.
            item.Click -= menuItem_Click;
            item.Click += menuItem_Click;
            base.CommandTargetAdded(target, command);
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            
            // sender is the clicked item, so one handler serves every item this executor wires up.
            GetCommandForTarget(sender as DXMenuItem).DoExecute();
        }

        /// <summary>
        /// Virtual function: Called when Command,RemoveCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="command"></param>
        /// <remarks>Default implementation removes the target from the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetRemoved(object target, Command command)
        {
            DXMenuItem item = (DXMenuItem) target;
            // Detaches the click so the removed item no longer runs the command.
            item.Click -= menuItem_Click;
            base.CommandTargetRemoved(target, command);
        }
    }
}
