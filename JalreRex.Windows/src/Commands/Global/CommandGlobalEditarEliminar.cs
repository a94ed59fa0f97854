/*
 * Command registered under its own class name that, in Initialize, takes its text, tooltip and SVG
 * image from CommandResources22.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalEditarEliminar : Command
    {
        public CommandGlobalEditarEliminar() : base(nameof(CommandGlobalEditarEliminar))
        {
        }

        /// <summary>
        /// The attribute keeps the JIT from inlining Initialize into whatever calls it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalEditarEliminar_Text;
            this.ToolTip = CommandResources22.CommandGlobalEditarEliminar_ToolTip;
            this.SvgImage = CommandResources22.GlobalEditarEliminar;
        }
    }
}
