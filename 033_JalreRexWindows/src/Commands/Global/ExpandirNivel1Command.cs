using JalreRex.Windows.Services;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel1Command : Command
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirNivel1_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirNivel1_ToolTip;
        }
    }
}
