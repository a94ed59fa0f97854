/*
 * Registers the command with its GlobalCommandKeys entry. Initialize assigns only the caption and
 * tooltip from CommandResources and sets no icons.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel1Command : Command
    {
        public ExpandirNivel1Command() : base(GlobalCommandKeys.ExpandirNivel1Command)
        {
        }

        /// <summary>
        /// NoInlining prevents the JIT from inlining this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirNivel1_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirNivel1_ToolTip;
        }
    }
}
