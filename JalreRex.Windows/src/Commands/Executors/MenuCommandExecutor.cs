using System;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for MenuCommandExecutor.
    /// </summary>
    public class MenuCommandExecutor : CommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (MenuItem); }
        }

        /// <summary>
        /// Virtual function: Called when Command.AddCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="cmd"></param>
        /// <remarks>Default implementation just adds the target to the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetAdded(object target, Command cmd)
        {
            // This is the classic Windows Forms MenuItem, not ToolStripMenuItem; any other target
            // type throws on this cast.
            MenuItem menuItem = (MenuItem) target;
            // Removing first leaves a single Click subscription even if the same menu item is
            // added twice.
            menuItem.Click -= button_Click;
            menuItem.Click += button_Click;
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
            MenuItem menuItem = (MenuItem) target;
            // Detaches the click so the removed menu item no longer runs the command.
            menuItem.Click -= button_Click;
            base.CommandTargetRemoved(target, command);
        }

        private void button_Click(object sender, EventArgs e)
        {            
            // sender is the clicked menu item; the cast throws if this handler is attached to
            // anything else.
            GetCommandForTarget((MenuItem) sender).DoExecute();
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
            // A soft cast, so a target that is not a MenuItem is ignored.
            MenuItem t = target as MenuItem;

            if (t != null)
            {
                switch (commandProperty)
                {
                    case CommandUpdatableProperty.Enabled:
                        // value must be a boxed Boolean; null or any other type throws when
                        // unboxed.
                        t.Enabled = (Boolean) value;
                        break;
                    case CommandUpdatableProperty.Checked:
                        t.Checked = (Boolean) value;
                        break;
                    case CommandUpdatableProperty.Visible:
                        t.Visible = (Boolean) value;
                        break;
                    case CommandUpdatableProperty.Text:
                        t.Text = (String) value;
                        break;
                    // The classic MenuItem has no tooltip or image property, so these updates are
                    // dropped.
                    case CommandUpdatableProperty.ToolTip:                    
                    case CommandUpdatableProperty.Image:
                    case CommandUpdatableProperty.LargeImage:
                    case CommandUpdatableProperty.ImageIndex:
                    case CommandUpdatableProperty.LargeImageIndex:
                        break;
                }
            }
        }
    }
}
