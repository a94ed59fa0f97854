/*
 * Defines the command that shows the grid group panel. It is keyed by
 * GlobalCommandKeys.ShowGridGroupPanelCommand, and Initialize fills its caption, tooltip and icons
 * from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class ShowGridGroupPanelCommand : Command
    {
        public ShowGridGroupPanelCommand() : base(GlobalCommandKeys.ShowGridGroupPanelCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandMostrarGridAgrupador_Text;
            this.ToolTip = CommandResources.IdCommandMostrarGridAgrupador_ToolTip;
            this.Image = CommandResources.agrupar_16;
            // The large image comes from calling ToBitmap on the Agrupar resource, while
            // agrupar_16 is used directly as the small image.
            this.LargeImage = CommandResources.Agrupar.ToBitmap();
        }
    }
}
