/*
 * Declares a command identified by its class name. Initialize sets its text, tooltip and SVG image
 * from CommandResources22, and the class defines no other behavior.
 */
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalMostrarAyuda : Command
    {
        public CommandGlobalMostrarAyuda() : base(nameof(CommandGlobalMostrarAyuda))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalMostrarAyuda_Text;
            ToolTip = CommandResources22.CommandGlobalMostrarAyuda_ToolTip;
            SvgImage = CommandResources22.GlobalMostrarAyuda;
        }
    }
}
