/*
 * Registers the command under its key in GlobalCommandKeys. Initialize sets the caption, tooltip
 * and small and large icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class UndoCommand : Command
    {
        public UndoCommand() : base(GlobalCommandKeys.UndoCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandDeshacer_Text;
            ToolTip = Resources.CommandResources.IdCommandDeshacer_ToolTip;
            // Both icons are assigned without ToBitmap, as their resources already match the
            // property types.
            Image = Resources.CommandResources.deshacer16;
            LargeImage = Resources.CommandResources.deshacer32;
        }
    }
}
