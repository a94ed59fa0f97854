/*
 * Hands GlobalCommandKeys.ShowReportesExplorerCommand to the base constructor; the key's name
 * carries a "Command" suffix the class name lacks. Initialize sets the caption, tooltip and both
 * icons.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ShowReportesExplorer : Command
    {
        public ShowReportesExplorer() : base(GlobalCommandKeys.ShowReportesExplorerCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandShowReportesExplorer_Text;
            ToolTip = Resources.CommandResources.IdCommandShowReportesExplorer_ToolTip;
            // Both icons come straight from CommandResources, with no ToBitmap step.
            Image = Resources.CommandResources.mostrar_pestania_reporteador16;
            LargeImage = Resources.CommandResources.mostrar_pestania_reporteador32;
        }
    }
}
