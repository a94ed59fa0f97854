/*
 * Command registered under its class name; Initialize fills in its text, tooltip and SVG icon from
 * CommandResources22 static members.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalPortapapelesCortar : Command
    {
        public CommandGlobalPortapapelesCortar() : base(nameof(CommandGlobalPortapapelesCortar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Text and ToolTip come from members prefixed with the class name; the icon member
            // omits the Command prefix.
            this.Text = CommandResources22.CommandGlobalPortapapelesCortar_Text;
            this.ToolTip = CommandResources22.CommandGlobalPortapapelesCortar_ToolTip;
            this.SvgImage = CommandResources22.GlobalPortapapelesCortar;
        }       
       
    }
}
