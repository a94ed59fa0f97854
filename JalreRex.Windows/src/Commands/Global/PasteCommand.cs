/*
 * Defines the paste command. It is keyed by GlobalCommandKeys.PasteCommand, and Initialize assigns
 * its caption, tooltip and small and large icons from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace JalreRex.Windows.Commands.Global
{
    public class PasteCommand : Command
    {
        public PasteCommand() : base(GlobalCommandKeys.PasteCommand)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandPegar_Text;
            this.ToolTip = CommandResources.IdCommandPegar_ToolTip;
            this.Image = CommandResources.pegar_16;

            // The large image is built by calling ToBitmap on pegar32, whereas the small image
            // pegar_16 is assigned as it is.
            this.LargeImage = CommandResources.pegar32.ToBitmap();
        }
    }
}
