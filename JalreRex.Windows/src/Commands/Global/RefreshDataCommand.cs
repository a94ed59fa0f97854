/*
 * Passes its GlobalCommandKeys entry to the base Command. Initialize fills in the caption, tooltip
 * and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class RefreshDataCommand : Command
    {
        public RefreshDataCommand() : base(GlobalCommandKeys.RefreshDataCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandActualizarDatos_Text;
            ToolTip = Resources.CommandResources.IdCommandActualizarDatos_ToolTip;
            Image = Resources.CommandResources.refrescar_16;
            // The large icon needs ToBitmap, unlike the small one, because its resource is of
            // another type.
            LargeImage = Resources.CommandResources.refrescar32.ToBitmap();

        }

    }
}
