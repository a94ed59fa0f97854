using JalreRex.Windows;
using JalreRex.Windows.Commands;
using Jalrerex.Container;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The budget sheet view and the view commands of the main window, which act on the selected view.
    /// </summary>
    public class ViewTests
    {
        [Fact]
        public void ViewCommandsAreDisabledWithNoViewWhileTheWindowsOwnCommandsStayEnabled()
        {
            IocContainer.Instance.SetContainer(null);
            using (new MainForm(Program.Container))
            {
                var commands = Program.Container.Resolve<CommandManager>().Commands;
                Command preview = commands[GlobalCommandKeys.PrintPreviewCommand], cascade = commands[GlobalCommandKeys.CascadeWindowsCommand];

                preview.DoUpdate();
                cascade.DoUpdate();

                Assert.False(preview.Enabled);
                Assert.True(cascade.Enabled);
            }
        }
    }
}
