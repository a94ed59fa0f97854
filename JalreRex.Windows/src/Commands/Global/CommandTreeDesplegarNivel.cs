/*
 * Command registered under its class name; Initialize sets its text, tooltip and SVG icon from
 * CommandResources22 members named after it.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandTreeDesplegarNivel : Command
    {
        public CommandTreeDesplegarNivel() : base(nameof(CommandTreeDesplegarNivel))
        {
        }

        /// <summary>
        /// The attribute keeps the JIT from inlining this Initialize override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandTreeDesplegarNivel_Text;
            this.ToolTip = CommandResources22.CommandTreeDesplegarNivel_ToolTip;
            this.SvgImage = CommandResources22.TreeDesplegarNivel;
        }
    }
}
