/*
 * Registers the command under its GlobalCommandKeys entry. The Initialize override fills in the
 * caption, tooltip and a small and a large icon from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirAgrupadorCommand : Command
    {
        public ExpandirAgrupadorCommand() : base(GlobalCommandKeys.ExpandirAgrupadorCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // These resource keys carry a trailing 1, unlike the names of the other commands'
            // captions.
            Text = Resources.CommandResources.IdCommandExpandirAgrupador_Text1;
            ToolTip = Resources.CommandResources.IdCommandExpandirAgrupador_ToolTip1;
            // Both icon resources are assigned directly, without ToBitmap.
            Image = Resources.CommandResources.resumen_1er_nivel16;
            LargeImage = Resources.CommandResources.resumen_1er_nivel32;
        }
    }
}
