/*
 * Command registered under its own class name; Initialize gives it text, tooltip and an SVG image
 * from CommandResources22 members named after it.
 */
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalVentanasMosaicoHorizontal : Command
    {
        public CommandGlobalVentanasMosaicoHorizontal() : base(nameof(CommandGlobalVentanasMosaicoHorizontal))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Each of these two resource member names is the class name plus _Text or _ToolTip.
            this.Text = CommandResources22.CommandGlobalVentanasMosaicoHorizontal_Text;
            this.ToolTip = CommandResources22.CommandGlobalVentanasMosaicoHorizontal_ToolTip;
            this.SvgImage = CommandResources22.GlobalVentanasMosaicoHorizontal;
        }
    }
}
