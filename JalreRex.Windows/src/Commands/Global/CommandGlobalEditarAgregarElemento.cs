/*
 * Command registered under its class name which, in Initialize, reads its display text, tooltip
 * and icon from CommandResources22 static members.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalEditarAgregarElemento : Command
    {
        public CommandGlobalEditarAgregarElemento() : base(nameof(CommandGlobalEditarAgregarElemento))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // The _Text and _ToolTip members carry the class name as prefix, while the image
            // member drops the Command prefix.
            this.Text = CommandResources22.CommandGlobalEditarAgregarElemento_Text;
            this.ToolTip = CommandResources22.CommandGlobalEditarAgregarElemento_ToolTip;
            this.SvgImage = CommandResources22.GlobalEditarAgregarElemento;
        }
    }
}
