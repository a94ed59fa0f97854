using JalreRex.Windows.Services;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CopiarCeldaOpusOleCommand : Command
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCopiarCeldaOpusOle_Text;
            ToolTip = Resources.CommandResources.IdCommandCopiarCeldaOpusOle_ToolTip;
            Image = Resources.CommandResources.enviar_celda_16;
        }
    }
}
