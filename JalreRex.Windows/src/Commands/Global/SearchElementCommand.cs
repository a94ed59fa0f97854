/*
 * Defines the search-element command. It is keyed by GlobalCommandKeys.SearchElementCommand, and
 * Initialize sets its caption, tooltip and images from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class SearchElementCommand : Command
    {
        public SearchElementCommand() : base(GlobalCommandKeys.SearchElementCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandMostrarBusqueda_Text;
            this.ToolTip = CommandResources.IdCommandMostrarBusqueda_ToolTip;
            // The small image is taken directly from the buscar_en_catalogo resource. The large
            // image is built by calling ToBitmap on buscar32.
            this.Image = global::JalreRex.Windows.Commands.Global.Resources.CommandResources.buscar_en_catalogo;
            this.LargeImage = CommandResources.buscar32.ToBitmap();
        }
    }
}
