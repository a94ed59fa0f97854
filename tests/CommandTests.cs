using System.Windows.Forms;
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Executors;
using JalreRex.Windows.Commands.Global;
using Xunit;

namespace Tests
{
    public class CommandTests
    {
        [Fact]
        public void AButtonBoundToAGlobalCommandRunsTheActiveHandlersExecuteDelegate()
        {
            using (var manager = new CommandManager())
            using (var form = new Form())
            {
                manager.RegisterCommandExecutor(new ButtonCommandExecutor());
                var copy = new CopyCommand();
                manager.Commands.Add(copy);
                // Without this forwarding the click never reaches the handler registered below,
                // and executed stays null.
                copy.Execute += (sender, e) => CommandBaseController.ExecuteOnCommandHandler(e.Command);

                Command executed = null;
                var handler = new BaseCommandHandler();
                handler.RegisterSupportedCommand(GlobalCommandKeys.CopyCommand, command => executed = command, null);
                HandlerGetActiveCommandHandler active = (sender, e) => handler;
                // GetActiveCommandHandler is static, so the subscription is removed in finally;
                // left attached, it would keep answering for later tests.
                CommandBaseController.GetActiveCommandHandler += active;
                try
                {
                    var button = new Button();
                    form.Controls.Add(button);
                    // Button.PerformClick only clicks a button that can be selected, which needs
                    // it shown on a visible form.
                    form.Show();
                    new CommandProvider(manager).AttachCommandTarget(button, GlobalCommandKeys.CopyCommand);
                    // The button takes the command's text when it is attached.
                    Assert.Equal("Copiar", button.Text);

                    button.PerformClick();

                    Assert.Same(copy, executed);
                }
                finally
                {
                    CommandBaseController.GetActiveCommandHandler -= active;
                }
            }
        }
    }
}
