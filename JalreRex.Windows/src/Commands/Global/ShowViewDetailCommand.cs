/*
 * Defines the show-view-detail command. It is keyed by GlobalCommandKeys.ShowViewDetailCommand,
 * and Initialize sets its caption, tooltip and icons from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class ShowViewDetailCommand: Command
    {
        public ShowViewDetailCommand() : base(GlobalCommandKeys.ShowViewDetailCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandMostrarDetalleElemento_Text;
            this.ToolTip = CommandResources.IdCommandMostrarDetalleElemento_ToolTip;
            // Both images are assigned directly from the desglosar 16 and 32 resources, with no
            // ToBitmap conversion.
            this.Image = CommandResources.desglosar_16;
            this.LargeImage = CommandResources.desglosar_32;
        }
    }
}
