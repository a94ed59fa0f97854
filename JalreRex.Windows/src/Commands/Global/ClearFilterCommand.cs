/*
 * Registers the command under its GlobalCommandKeys entry; Initialize fills in only the caption
 * and tooltip from CommandResources and assigns no Image or LargeImage.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ClearFilterCommand : Command
    {
        public ClearFilterCommand() : base(GlobalCommandKeys.ClearFilterCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Both keys start with a lowercase "idCommand", and the resources must use that same
            // spelling.
            Text = Resources.CommandResources.idCommandClearFilter_Text;
            ToolTip = Resources.CommandResources.idCommandClearFilter_ToolTip;
        }
    }
}
