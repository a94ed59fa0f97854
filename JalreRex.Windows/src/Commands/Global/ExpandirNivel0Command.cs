/*
 * Binds the command to its GlobalCommandKeys entry. Initialize sets only its caption and tooltip
 * from CommandResources; no icon is assigned.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirNivel0Command : Command
    {
        public ExpandirNivel0Command() : base(GlobalCommandKeys.ExpandirNivel0Command)
        {
        }

        /// <summary>
        /// The JIT does not inline this override because of NoInlining.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirNivel0_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirNivel0_ToolTip;
        }
    }
}
