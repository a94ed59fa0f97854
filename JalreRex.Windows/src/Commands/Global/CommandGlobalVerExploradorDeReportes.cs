/*
 * Command registered under its class name whose Initialize override assigns text, tooltip and icon
 * from CommandResources22.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalVerExploradorDeReportes : Command
    {
        /// <summary>
        /// Passing nameof instead of a literal keeps the base name in step with the class name on
        /// rename.
        /// </summary>
        public CommandGlobalVerExploradorDeReportes() : base(nameof(CommandGlobalVerExploradorDeReportes))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalVerExploradorDeReportes_Text;
            this.ToolTip = CommandResources22.CommandGlobalVerExploradorDeReportes_ToolTip;
            this.SvgImage = CommandResources22.GlobalVerExploradorDeReportes;
        }
    }
}
