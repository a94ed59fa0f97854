/*
 * Gives the command its GlobalCommandKeys entry through the base Command. The Initialize override
 * loads the caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class TileWindowsVerticallyCommand : Command
    {
        public TileWindowsVerticallyCommand() : base(GlobalCommandKeys.TileWindowsVerticallyCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandTileWindowsVertically_Text;
            ToolTip = Resources.CommandResources.IdCommandTileWindowsVertically_ToolTip;
            Image = Resources.CommandResources.mosaico_vertical;
            // Only the large icon is converted with ToBitmap; the small resource is assigned as it
            // stands, so the two differ in type.
            LargeImage = Resources.CommandResources.ventanas.ToBitmap();
        }
    }
}
