/*
 * Ties the command to its key in GlobalCommandKeys. Initialize sets the caption, tooltip and both
 * icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CutCommand : Command
    {
        public CutCommand() : base(GlobalCommandKeys.CutCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCortar_Text;
            ToolTip = Resources.CommandResources.IdCommandCortar_ToolTip;
            Image = Resources.CommandResources.cortar_16;
            // Only the large icon is converted with ToBitmap; the small one is assigned directly.
            LargeImage = Resources.CommandResources.cortar32.ToBitmap();
        }
    }
}
