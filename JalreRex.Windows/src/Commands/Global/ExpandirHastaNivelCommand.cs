/*
 * Passes its GlobalCommandKeys entry to the base Command. Initialize sets only the caption and
 * tooltip from CommandResources and assigns neither Image nor LargeImage.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirHastaNivelCommand : Command
    {
        public ExpandirHastaNivelCommand() : base(GlobalCommandKeys.ExpandirHastaNivelCommand)
        {
        }

        /// <summary>
        /// NoInlining keeps this override from being inlined by the JIT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirHastaNivel_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirHastaNivel_ToolTip;
        }
    }
}
