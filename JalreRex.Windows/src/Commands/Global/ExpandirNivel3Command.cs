/*
 * Ties the command to its GlobalCommandKeys entry. Initialize takes only the caption and tooltip
 * from CommandResources and sets neither icon.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel3Command : Command
    {
        public ExpandirNivel3Command() : base(GlobalCommandKeys.ExpandirNivel3Command)
        {
        }

        /// <summary>
        /// NoInlining stops the JIT from inlining this override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirNivel3_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirNivel3_ToolTip;
        }
    }
}
