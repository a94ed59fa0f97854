/*
 * Command keyed by its class name whose Initialize override fills Text, ToolTip and SvgImage from
 * matching CommandResources22 members.
 */
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandTreeEstructuraSubir : Command
    {
        public CommandTreeEstructuraSubir() : base(nameof(CommandTreeEstructuraSubir))
        {
        }

        /// <summary>
        /// NoInlining stops the JIT from folding this override into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandTreeEstructuraSubir_Text;
            this.ToolTip = CommandResources22.CommandTreeEstructuraSubir_ToolTip;
            this.SvgImage = CommandResources22.TreeEstructuraSubir; 
        }
    }
}
