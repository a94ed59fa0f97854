/*
 * Passes the command's GlobalCommandKeys entry to the base Command. Initialize then reads its
 * caption, tooltip, small icon and large icon from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirTodosLosAgrupadoresCommand : Command
    {
        public ExpandirTodosLosAgrupadoresCommand() : base(GlobalCommandKeys.ExpandirTodosLosAgrupadoresCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirTodosLosAgrupadores_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirTodosLosAgrupadores_ToolTip;
            // Both icon resources are used directly, with no ToBitmap call on either.
            Image = Resources.CommandResources.pre16;
            LargeImage = Resources.CommandResources.pre32;
        }
    }
}
