/*
 * Registers the command under its GlobalCommandKeys entry. The Initialize override takes the
 * caption, tooltip, small icon and large icon from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CopyCommand : Command
    {
        public CopyCommand() : base(GlobalCommandKeys.CopyCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCopiar_Text;
            ToolTip = Resources.CommandResources.IdCommandCopiar_ToolTip;
            Image = Resources.CommandResources.copiar_16;
            // LargeImage takes its resource as it stands, with no ToBitmap conversion.
            LargeImage = Resources.CommandResources.copiar_321;
        }
    }
}
