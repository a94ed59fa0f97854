/*
 * Defines the redo command. It is keyed by GlobalCommandKeys.RedoCommand, and Initialize sets its
 * caption, tooltip and icons from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace JalreRex.Windows.Commands.Global
{
    public class RedoCommand : Command
    {
        public RedoCommand() : base(GlobalCommandKeys.RedoCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.idCommandRehacer_Text;
            this.ToolTip = CommandResources.idCommandRehacer_ToolTip;
            // Both images are produced by calling ToBitmap on resources, rehacer16 for the small
            // image and rehacer32 for the large one.
            this.Image = CommandResources.rehacer16.ToBitmap();
            this.LargeImage = CommandResources.rehacer32.ToBitmap();
        }
    }
}
