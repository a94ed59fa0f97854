/*
 * Command named by its class; Initialize assigns its text, tooltip and SVG icon from
 * CommandResources22 entries.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalEditarDeshacer : Command
    {
        public CommandGlobalEditarDeshacer() : base(nameof(CommandGlobalEditarDeshacer))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalEditarDeshacer_Text;
            this.ToolTip = CommandResources22.CommandGlobalEditarDeshacer_ToolTip;
            // The icon member is named without the Command prefix that the text and tooltip
            // members carry.
            this.SvgImage = CommandResources22.GlobalEditarDeshacer;
        }
    }
}
