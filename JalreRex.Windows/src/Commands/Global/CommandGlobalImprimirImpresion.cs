/*
 * Declares a command whose identifier is its own class name. Its Initialize override sets the
 * caption, tooltip and SVG icon from CommandResources22, and the class adds no execution logic.
 */
using Commons = Jalrerex.Commons;
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalImprimirImpresion : Command
    {
        public CommandGlobalImprimirImpresion() : base(nameof(CommandGlobalImprimirImpresion))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalImprimirImpresion_Text;
            ToolTip = CommandResources22.CommandGlobalImprimirImpresion_ToolTip;
            SvgImage = CommandResources22.GlobalImprimirImpresion;
        }
    }
}
