/*
 * Passes the command's GlobalCommandKeys entry to the base Command. Initialize then sets the
 * caption, tooltip and small icon from CommandResources, with no LargeImage.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CopiarColumnaOpusOleCommand : Command
    {
        public CopiarColumnaOpusOleCommand() : base(GlobalCommandKeys.CopiarColumnaOpusOleCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCopiarColumnaOpusOle_Text;
            ToolTip = Resources.CommandResources.IdCommandCopiarColumnaOpusOle_ToolTip;
            // The small icon is assigned without conversion.
            Image = Resources.CommandResources.enviar_columna_16;
        }
    }
}
