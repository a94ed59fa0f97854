using JalreRex.Windows.Services;
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ImportarPresentacionesCommand : Command
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandImportarPresentaciones_Text;
            ToolTip = Resources.CommandResources.IdCommandImportarPresentaciones_ToolTip;
            Image = Resources.CommandResources.importarPresentaciones16;
            LargeImage = Resources.CommandResources.importarPresentaciones32;
        }
    }
}
