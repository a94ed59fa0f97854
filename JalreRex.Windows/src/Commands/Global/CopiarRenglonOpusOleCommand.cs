/*
 * Hands its GlobalCommandKeys entry to the base Command. Initialize reads the caption, tooltip and
 * small Image from CommandResources and sets no LargeImage.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CopiarRenglonOpusOleCommand : Command
    {
        public CopiarRenglonOpusOleCommand() : base(GlobalCommandKeys.CopiarRenglonOpusOleCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCopiarRenglonOpusOle_Text;
            ToolTip = Resources.CommandResources.IdCommandCopiarRenglonOpusOle_ToolTip;
            // The icon resource is used as it stands, with no ToBitmap call.
            Image = Resources.CommandResources.enviar_renglon_16;
        }
    }
}
