/*
 * Hands the command's GlobalCommandKeys entry to the base Command. The Initialize override fills
 * in the caption, tooltip and small and large icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ManageViewPresentationsCommand : Command
    {
        public ManageViewPresentationsCommand() : base(GlobalCommandKeys.ManageViewPresentationsCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandAbrirMantenimientoVistaSubvistas_Text;
            ToolTip = Resources.CommandResources.IdCommandAbrirMantenimientoVistaSubvistas_ToolTip;
            Image = Resources.CommandResources.mantener_vistas_16;
            // The large icon resource is converted with ToBitmap, while the small one is used
            // without conversion.
            LargeImage = Resources.CommandResources.modificarconfiguraciondelavista32.ToBitmap();
        }
    }
}
