/*
 * Global command keyed by GlobalCommandKeys.CopiarHPaOpusCadCommand; its Initialize override reads
 * its text, tooltip and both images from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CopiarHPaOpusCadCommand : Command
    {
        public CopiarHPaOpusCadCommand() : base(GlobalCommandKeys.CopiarHPaOpusCadCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCopiarDatosHPaCad_Text;
            ToolTip = Resources.CommandResources.IdCommandCopiarDatosHPaCad_ToolTip;
            Image = Resources.CommandResources.copiar_presupuesto_cad_16;
            // Only the large image needs ToBitmap; the small resource is assigned unchanged.
            LargeImage = Resources.CommandResources.copy_hoja_cad_32X32.ToBitmap();
        }
    }
}
