/*
 * Hands the command's GlobalCommandKeys entry to the base constructor. Initialize sets the
 * caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class RenombrarHojaCommand : Command
    {
        public RenombrarHojaCommand() : base(GlobalCommandKeys.RenombrarHojaCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandRenombrarHoja_Text;
            ToolTip = Resources.CommandResources.IdCommandRenombrarHoja_ToolTip;
            Image = Resources.CommandResources.renombrar_hoja_16;
            // Only the large icon goes through ToBitmap, as its resource is of a different type
            // from the small one.
            LargeImage = Resources.CommandResources.reescrib_cad_32X32.ToBitmap();
        }
    }
}
