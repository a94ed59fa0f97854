/*
 * Global command tied to its GlobalCommandKeys entry; Initialize supplies its display text,
 * tooltip and two image sizes from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class AllScreenCommand : Command
    {
        public AllScreenCommand() : base(GlobalCommandKeys.AllScreenCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandAllScreen_Text;
            ToolTip = Resources.CommandResources.IdCommandAllScreen_ToolTip;
            // Only the small image passes through ToBitmap; the large image below is assigned
            // directly.
            Image = Resources.CommandResources.pantallaCompleta16.ToBitmap();
            LargeImage = Resources.CommandResources.pantalla_completa_32;
        }
    }
}
