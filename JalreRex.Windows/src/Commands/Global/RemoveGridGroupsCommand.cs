/*
 * Binds the command to its key in GlobalCommandKeys. Initialize reads the caption, tooltip and
 * small and large icons from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class RemoveGridGroupsCommand : Command
    {
        public RemoveGridGroupsCommand() : base(GlobalCommandKeys.RemoveGridGroupsCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandEliminarGridGrupos_Text;
            ToolTip = Resources.CommandResources.IdCommandEliminarGridGrupos_ToolTip;
            Image = Resources.CommandResources.quitar_grupo_16;
            // The large icon is converted with ToBitmap, while the small one is assigned as it
            // stands.
            LargeImage = Resources.CommandResources.QuitarAgrupador.ToBitmap();
        }
    }
}
