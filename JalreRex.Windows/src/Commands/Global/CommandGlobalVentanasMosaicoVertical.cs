/*
 * Command keyed by its class name whose Initialize override sets Text, ToolTip and SvgImage from
 * CommandResources22, built the same way as the horizontal one.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalVentanasMosaicoVertical : Command
    {
        public CommandGlobalVentanasMosaicoVertical() : base(nameof(CommandGlobalVentanasMosaicoVertical))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalVentanasMosaicoVertical_Text;
            this.ToolTip = CommandResources22.CommandGlobalVentanasMosaicoVertical_ToolTip;
            // The image member reuses the class name minus its Command prefix.
            this.SvgImage = CommandResources22.GlobalVentanasMosaicoVertical;
        }    
    }
}
