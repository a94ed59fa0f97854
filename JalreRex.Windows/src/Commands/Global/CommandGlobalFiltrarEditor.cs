/*
 * Command keyed by its class name; Initialize takes its text, tooltip and SVG icon from
 * CommandResources22 members named after it.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalFiltrarEditor : Command
    {
        public CommandGlobalFiltrarEditor() : base(nameof(CommandGlobalFiltrarEditor))
        {
        }

        /// <summary>
        /// NoInlining means the JIT compiles Initialize as its own method instead of folding it
        /// into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalFiltrarEditor_Text;
            this.ToolTip = CommandResources22.CommandGlobalFiltrarEditor_ToolTip;
            this.SvgImage = CommandResources22.GlobalFiltrarEditor;
        }
    }
}
