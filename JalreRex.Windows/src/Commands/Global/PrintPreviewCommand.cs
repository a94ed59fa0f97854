/*
 * Defines the print-preview command. It is keyed by GlobalCommandKeys.PrintPreviewCommand, and
 * Initialize fills its caption, tooltip and images from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class PrintPreviewCommand : Command
    {
        public PrintPreviewCommand() : base(GlobalCommandKeys.PrintPreviewCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandImprimirPrevio_Text;
            this.ToolTip = CommandResources.IdCommandImprimirPrevio_ToolTip;
            // The single VistaPrevia32 resource serves as both the small and the large image, with
            // no ToBitmap conversion.
            this.Image = global::JalreRex.Windows.Commands.Global.Resources.CommandResources.VistaPrevia32;
            this.LargeImage = global::JalreRex.Windows.Commands.Global.Resources.CommandResources.VistaPrevia32;
        }

    }
}
