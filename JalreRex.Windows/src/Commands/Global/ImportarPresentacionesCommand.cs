/*
 * Binds the command to its key in GlobalCommandKeys. Initialize sets its caption, tooltip and
 * small and large icons from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ImportarPresentacionesCommand : Command
    {
        public ImportarPresentacionesCommand() : base(GlobalCommandKeys.ImportarPresentacionesCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandImportarPresentaciones_Text;
            ToolTip = Resources.CommandResources.IdCommandImportarPresentaciones_ToolTip;
            // Both icons are assigned directly from their resources, with no conversion step.
            Image = Resources.CommandResources.importarPresentaciones16;
            LargeImage = Resources.CommandResources.importarPresentaciones32;
        }
    }
}
