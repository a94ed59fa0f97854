using System;
using System.Windows.Forms;

using Button=System.Windows.Forms.Button;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for ButtonCommandExecutor.
    /// </summary>
    public class ButtonCommandExecutor : CommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (Button); }
        }

        /// <summary>
        /// Virtual function: Called when Command.AddCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="cmd"></param>
        /// <remarks>Default implementation just adds the target to the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetAdded(object target, Command cmd)
        {
            // Only System.Windows.Forms.Button targets are accepted; any other type throws on this
            // cast.
            Button button = (Button) target;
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
            Button button = (Button) target;
            // Detaches the click so the removed button no longer runs the command.
            button.Click -= button_Click;
            base.CommandTargetRemoved(target, command);
        }

        private void button_Click(object sender, EventArgs e)
        {            
            // sender is the clicked button; the cast throws if this handler is attached to
            // anything that is not a Button.
            GetCommandForTarget((Button) sender).DoExecute();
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
            // A soft cast, so a target that is not a Button is ignored.
            Button button = target as Button;
            if (button != null)
            {
                switch (commandProperty)
                {
                    case CommandUpdatableProperty.Enabled:
                        // value must be a boxed Boolean; null or any other type throws when
                        // unboxed.
                        button.Enabled = (Boolean)value;
                        break;
                    case CommandUpdatableProperty.Visible:
                        button.Visible = (Boolean)value;
                        break;
                    case CommandUpdatableProperty.Text:
                        button.Text = (String)value;
                        break;
                    case CommandUpdatableProperty.ToolTip:
                        // Button has no tooltip property of its own, so the text is set through
                        // the ToolTip component.
                        ToolTip.SetToolTip(button,(String)value);
                        break;
                    case CommandUpdatableProperty.Image:
                        // A null or non-image value leaves the current image in place.
                        if (value is System.Drawing.Image)
                            button.Image = (System.Drawing.Image) value;
                        break;
                    // These updates are dropped because a plain Button has no check state or large
                    // image here.
                    case CommandUpdatableProperty.Checked:
                    case CommandUpdatableProperty.LargeImage:
                    case CommandUpdatableProperty.ImageIndex:
                    case CommandUpdatableProperty.LargeImageIndex:
                        break;
                }
            }
        }
    }
}
