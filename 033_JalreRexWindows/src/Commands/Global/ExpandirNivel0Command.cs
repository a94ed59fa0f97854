using JalreRex.Windows.Services;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel0Command : Command
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirNivel0_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirNivel0_ToolTip;
        }
    }
}
