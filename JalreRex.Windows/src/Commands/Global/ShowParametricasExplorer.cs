/*
 * Passes a GlobalCommandKeys entry to the base Command; the class name lacks the "Command" suffix
 * that the key carries. Initialize loads the caption, tooltip and both icons from
 * CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ShowParametricasExplorer : Command
    {
        public ShowParametricasExplorer() : base(GlobalCommandKeys.ShowParametricasExplorerCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandShowParametricasExplorer_Text;
            ToolTip = Resources.CommandResources.IdCommandShowParametricasExplorer_ToolTip;
            // Both icon resources are used as they stand, with no conversion.
            Image = Resources.CommandResources.mostrar_pestania_matrices16;
            LargeImage = Resources.CommandResources.mostrar_pestania_matrices32;
        }
    }
}
