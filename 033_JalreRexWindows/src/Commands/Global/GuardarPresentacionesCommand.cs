using JalreRex.Windows.Services;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class GuardarPresentacionesCommand : Command
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandGuardarPresentaciones_Text;
            ToolTip = Resources.CommandResources.IdCommandGuardarPresentaciones_ToolTip;
            Image = Resources.CommandResources.guardarPresentaciones16;
            LargeImage = Resources.CommandResources.guardarPresentaciones32;
        }
    }
}
