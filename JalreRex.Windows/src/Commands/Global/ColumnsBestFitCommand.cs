/*
 * Binds the command to its GlobalCommandKeys entry through the base constructor. The Initialize
 * override loads the caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ColumnsBestFitCommand : Command
    {
        public ColumnsBestFitCommand() : base(GlobalCommandKeys.ColumnsBestFitCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandAplicarMejorAjusteColumnas_Text;
            ToolTip = Resources.CommandResources.IdCommandAplicarMejorAjusteColumnas_ToolTip;
            Image = Resources.CommandResources.ajustar_16;
            // Only the large icon goes through ToBitmap, so its resource is of a different type
            // from the small one, which is assigned as it stands.
            LargeImage = Resources.CommandResources.AjustarColumna16.ToBitmap();
        }
    }
}
