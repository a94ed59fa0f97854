/*
 * Follows the same shape as the other global commands. The class name becomes the base Command's
 * identifier, Initialize pulls the text, tooltip and SVG image from CommandResources22, and
 * nothing else is overridden.
 */
using Commons = Jalrerex.Commons;
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalImprimirVistaPreliminar : Command
    {
        public CommandGlobalImprimirVistaPreliminar() : base(nameof(CommandGlobalImprimirVistaPreliminar))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalImprimirVistaPreliminar_Text;
            ToolTip = CommandResources22.CommandGlobalImprimirVistaPreliminar_ToolTip;
            SvgImage = CommandResources22.GlobalImprimirVistaPreliminar;
        }
    }
}
