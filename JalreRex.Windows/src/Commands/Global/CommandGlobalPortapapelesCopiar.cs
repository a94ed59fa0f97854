/*
 * Command named after its class whose Initialize override copies display text, tooltip and SVG
 * image from CommandResources22.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalPortapapelesCopiar : Command
    {
        /// <summary>
        /// The nameof argument keeps the registered name equal to the class name after any rename.
        /// </summary>
        public CommandGlobalPortapapelesCopiar() : base(nameof(CommandGlobalPortapapelesCopiar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalPortapapelesCopiar_Text;
            this.ToolTip = CommandResources22.CommandGlobalPortapapelesCopiar_ToolTip;
            this.SvgImage = CommandResources22.GlobalPortapapelesCopiar;
        }
    }
}
