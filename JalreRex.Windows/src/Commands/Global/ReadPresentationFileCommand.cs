/*
 * Ties the command to its GlobalCommandKeys entry. The Initialize override sets its caption,
 * tooltip and small and large icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ReadPresentationFileCommand : Command
    {
        public ReadPresentationFileCommand() : base(GlobalCommandKeys.ReadPresentationFileCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandReadPresentationFile_Text;
            ToolTip = Resources.CommandResources.IdCommandReadPresentationFile_ToolTip;
            Image = Resources.CommandResources.leer_formato_16;
            // Only the large icon is converted with ToBitmap; the small resource is assigned
            // directly, so the two differ in type.
            LargeImage = Resources.CommandResources.leerformato32.ToBitmap();
        }
    }
}
