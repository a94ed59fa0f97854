using System;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for ToolStripButtonCommandExecutor.
    /// </summary>
    public class ToolStripButtonCommandExecutor : CommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (ToolStripButton); }
        }

        /// <summary>
        /// Virtual function: Called when Command.AddCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="cmd"></param>
        /// <remarks>Default implementation just adds the target to the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetAdded(object target, Command cmd)
        {
            // Only ToolStripButton targets are accepted; other ToolStrip items, such as menu
            // items, throw on this cast.
            ToolStripButton button = (ToolStripButton) target;
            // Removing first leaves a single Click subscription even if the same button is added
            // twice.
            button.Click -= button_Click;
            button.Click += button_Click;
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
            ToolStripButton button = (ToolStripButton) target;
            // Detaches the click so the removed button no longer runs the command.
            button.Click -= button_Click;
            base.CommandTargetRemoved(target, command);
        }

        private void button_Click(object sender, EventArgs e)
        {            
            // sender is the clicked button; the cast throws if this handler is attached to
            // anything else.
            GetCommandForTarget((ToolStripButton) sender).DoExecute();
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
            // A soft cast, so a target that is not a ToolStripButton is ignored.
            ToolStripButton t = target as ToolStripButton;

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
                    case CommandUpdatableProperty.ToolTip:
                        // A ToolStrip item carries its own tooltip text, unlike Button, which
                        // needs the ToolTip component.
                        t.ToolTipText = (String) value;
                        break;
                    case CommandUpdatableProperty.Image:
                        // A null or non-image value leaves the current image in place.
                        if (value is System.Drawing.Image)
                            t.Image = (System.Drawing.Image) value;
                        break;                    
                    case CommandUpdatableProperty.ImageIndex:
                        // Unboxing needs a boxed int exactly; a boxed long or short throws here.
                        t.ImageIndex = (int) value;
                        break;
                    // These updates are dropped because ToolStripButton has no large image here.
                    case CommandUpdatableProperty.LargeImage:
                    case CommandUpdatableProperty.LargeImageIndex:
                        break;
                }
            }
        }
    }
}
