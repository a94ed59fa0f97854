/*
 * Command named after its class whose Initialize override copies text, tooltip and SVG image from
 * CommandResources22 static members.
 */
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandTreeEstructuraDecrementar : Command
    {
        public CommandTreeEstructuraDecrementar() : base(nameof(CommandTreeEstructuraDecrementar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Text and tooltip members are the class name plus a suffix; the image member omits
            // the Command prefix.
            this.Text = CommandResources22.CommandTreeEstructuraDecrementar_Text;
            this.ToolTip = CommandResources22.CommandTreeEstructuraDecrementar_ToolTip;
            this.SvgImage = CommandResources22.TreeEstructuraDecrementar;
        }
    }
}
