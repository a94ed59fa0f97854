using JalreRex.Windows.Services;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel3Command : Command
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirNivel3_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirNivel3_ToolTip;
        }
    }
}
