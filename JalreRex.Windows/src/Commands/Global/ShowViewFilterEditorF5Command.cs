/*
 * Global command keyed by ShowViewFilterEditorF5Command; Initialize takes its text and tooltip
 * from the IdCommandMostrarFiltro resources and converts both images with ToBitmap.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ShowViewFilterEditorF5Command : Command
    {
        public ShowViewFilterEditorF5Command() : base(GlobalCommandKeys.ShowViewFilterEditorF5Command)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandMostrarFiltro_Text;
            ToolTip = Resources.CommandResources.IdCommandMostrarFiltro_Tooltip;
            Image = Resources.CommandResources.filtrarinformacion16.ToBitmap();
            // Unlike the other global commands here, both image sizes pass through ToBitmap.
            LargeImage = Resources.CommandResources.filtrarinformacion32.ToBitmap();
        }
    }
}
