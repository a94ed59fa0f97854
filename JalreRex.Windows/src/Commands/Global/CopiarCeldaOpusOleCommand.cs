/*
 * Ties the command to its GlobalCommandKeys entry; Initialize sets the caption, the tooltip and
 * the small Image from CommandResources, and leaves LargeImage unassigned.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CopiarCeldaOpusOleCommand : Command
    {
        public CopiarCeldaOpusOleCommand() : base(GlobalCommandKeys.CopiarCeldaOpusOleCommand)
        {
        }

        /// <summary>
        /// NoInlining keeps the JIT from inlining this override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCopiarCeldaOpusOle_Text;
            ToolTip = Resources.CommandResources.IdCommandCopiarCeldaOpusOle_ToolTip;
            Image = Resources.CommandResources.enviar_celda_16;
        }
    }
}
