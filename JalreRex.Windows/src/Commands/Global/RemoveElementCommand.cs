/*
 * Registers the command with its GlobalCommandKeys entry. The Initialize override sets the
 * caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class RemoveElementCommand : Command
    {
        public RemoveElementCommand() : base(GlobalCommandKeys.RemoveElementCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandEliminarElemento_Text;
            ToolTip = Resources.CommandResources.IdCommandEliminarElemento_ToolTip;
            // Both icon resources are assigned without conversion, so they already have the type
            // Image and LargeImage take.
            Image = Resources.CommandResources.eliminar161;
            LargeImage = Resources.CommandResources.eliminar321;
        }
    }
}
