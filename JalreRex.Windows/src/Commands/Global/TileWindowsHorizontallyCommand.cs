/*
 * Defines the command that tiles windows horizontally. It is keyed by
 * GlobalCommandKeys.TileWindowsHorizontallyCommand, and Initialize sets its caption, tooltip and
 * icons from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace JalreRex.Windows.Commands.Global
{
    public class TileWindowsHorizontallyCommand : Command
    {
        public TileWindowsHorizontallyCommand() : base(GlobalCommandKeys.TileWindowsHorizontallyCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandTileWindowsHorizontally_Text;
            this.ToolTip = CommandResources.IdCommandTileWindowsHorizontally_ToolTip;
            this.Image = CommandResources.mosaico_horizontal_16;
            // The large image is built by calling ToBitmap on mostrarVentanas32, while
            // mosaico_horizontal_16 is assigned directly as the small image.
            this.LargeImage = CommandResources.mostrarVentanas32.ToBitmap();
        }
    }
}
