/*
 * Registers the command under its key in GlobalCommandKeys. The Initialize override sets the
 * caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ShowHelpCommand : Command
    {
        public ShowHelpCommand() : base(GlobalCommandKeys.ShowHelpCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandShowHelp_Text;
            ToolTip = Resources.CommandResources.IdCommandShowHelp_ToolTip;
            // Both icons are assigned directly, with no ToBitmap conversion.
            Image = Resources.CommandResources.ayuda;
            LargeImage = Resources.CommandResources.ayuda32;
        }
    }
}
