/*
 * Command named after its own class; Initialize copies its text, tooltip and SVG image from
 * matching CommandResources22 members.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalAgruparQuitarGrupos : Command
    {
        public CommandGlobalAgruparQuitarGrupos() : base(nameof(CommandGlobalAgruparQuitarGrupos))
        {
        }

        /// <summary>
        /// NoInlining stops the JIT from inlining this override into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalAgruparQuitarGrupos_Text;
            this.ToolTip = CommandResources22.CommandGlobalAgruparQuitarGrupos_ToolTip;
            this.SvgImage = CommandResources22.GlobalAgruparQuitarGrupos;
        }
    }
}
