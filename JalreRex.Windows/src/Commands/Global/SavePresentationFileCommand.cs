/*
 * Defines the save-presentation-file command. It is keyed by
 * GlobalCommandKeys.SavePresentationFileCommand, and Initialize fills its caption, tooltip and
 * icons from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class SavePresentationFileCommand : Command
    {
        public SavePresentationFileCommand() : base(GlobalCommandKeys.SavePresentationFileCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandSavePresentationFile_Text;
            this.ToolTip = CommandResources.IdCommandSavePresentationFile_ToolTip;
            this.Image = CommandResources.guardar_formato_16;
            // The large icon is converted with ToBitmap from guardarformato32, while
            // guardar_formato_16 is used directly as the small image.
            this.LargeImage = CommandResources.guardarformato32.ToBitmap();
        }
    }
}
