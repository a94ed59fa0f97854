/*
 * Registers the command under its GlobalCommandKeys entry. The Initialize override loads the
 * caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class SaveChangesCommand : Command
    {
        public SaveChangesCommand() : base(GlobalCommandKeys.SaveChangesCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandGuardarCambios_Text;
            ToolTip = Resources.CommandResources.IdCommandGuardarCambios_ToolTip;
            // Here the small icon is converted with ToBitmap and the large one is assigned
            // directly.
            Image = Resources.CommandResources.guardar16.ToBitmap();
            LargeImage = Resources.CommandResources.guardar_32;
        }
    }
}
