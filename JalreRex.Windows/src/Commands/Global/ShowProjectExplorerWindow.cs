/*
 * Binds the command to GlobalCommandKeys.ShowProjectExplorerWindowCommand, whose name adds
 * "Command" to the class name. Initialize sets the caption, tooltip and both icons from
 * CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ShowProjectExplorerWindow : Command
    {
        public ShowProjectExplorerWindow() : base(GlobalCommandKeys.ShowProjectExplorerWindowCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandShowProjectExplorerWindow_Text;
            ToolTip = Resources.CommandResources.IdCommandShowProjectExplorerWindow_ToolTip;
            // Neither icon is converted, so both resources already fit Image and LargeImage.
            Image = Resources.CommandResources.explorador_16;
            LargeImage = Resources.CommandResources.explorador_32;
        }
    }
}
