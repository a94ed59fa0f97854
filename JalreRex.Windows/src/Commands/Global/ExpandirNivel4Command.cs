/*
 * Defines a global command keyed by GlobalCommandKeys.ExpandirNivel4Command; when Initialize runs,
 * it takes its display text and tooltip from the CommandResources strings.
 */
using JalreRex.Windows.Commands.Global.Resources;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel4Command : Command
    {
        public ExpandirNivel4Command() : base(GlobalCommandKeys.ExpandirNivel4Command)
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources.IdCommandExpandirNivel4_Text;
            ToolTip = CommandResources.IdCommandExpandirNivel4_ToolTip;
        }
    }
}
