using JalreRex.Windows.Services;
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ClearFilterCommand : Command
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.idCommandClearFilter_Text;
            ToolTip = Resources.CommandResources.idCommandClearFilter_ToolTip;
        }
    }
}
