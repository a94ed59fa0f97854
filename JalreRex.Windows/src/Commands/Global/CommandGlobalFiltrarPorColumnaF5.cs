/*
 * Command registered under a name that includes F5, with text, tooltip and icon taken from
 * CommandResources22 in Initialize.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalFiltrarPorColumnaF5 : Command
    {
        public CommandGlobalFiltrarPorColumnaF5() : base(nameof(CommandGlobalFiltrarPorColumnaF5))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // These resource members are named without the F5 suffix, and the tooltip one is
            // spelled Tooltip.
            this.Text = CommandResources22.CommandGlobalFiltrarPorColumna_Text;
            this.ToolTip = CommandResources22.CommandGlobalFiltrarPorColumna_Tooltip;
            this.SvgImage = CommandResources22.GlobalFiltrarPorColumna;
        }
    }
}
