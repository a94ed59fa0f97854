/*
 * Hands its key from GlobalCommandKeys to the base Command. Initialize sets only the caption and
 * tooltip from CommandResources, leaving both icons unassigned.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel2Command : Command
    {
        public ExpandirNivel2Command() : base(GlobalCommandKeys.ExpandirNivel2Command)
        {
        }

        /// <summary>
        /// This override is kept out of inlining by NoInlining.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirNivel2_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirNivel2_ToolTip;
        }
    }
}
