/*
 * Binds the command to its GlobalCommandKeys entry. The Initialize override takes the caption,
 * tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class OutdentNodeCommand : Command
    {
        public OutdentNodeCommand() : base(GlobalCommandKeys.OutdentNodeCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandDecrementarNivelNodo_Text;
            ToolTip = Resources.CommandResources.IdCommandDecrementarNivelNodo_ToolTip;
            Image = Resources.CommandResources.izquierda_16;
            // Only the large icon passes through ToBitmap, so its resource differs in type from
            // the small one.
            LargeImage = Resources.CommandResources.Decrementar.ToBitmap();
        }
    }
}
