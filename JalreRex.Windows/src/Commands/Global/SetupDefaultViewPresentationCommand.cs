/*
 * Ties the command to its GlobalCommandKeys entry through the base Command. The Initialize
 * override sets the caption, tooltip, small icon and large icon from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class SetupDefaultViewPresentationCommand : Command
    {
        public SetupDefaultViewPresentationCommand() : base(GlobalCommandKeys.SetupDefaultViewPresentationCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandSetupDefaultViewPresentation_Text;
            // The tooltip key ends in "_Tooltip" with a lowercase t, and the resources must use
            // that same spelling.
            ToolTip = Resources.CommandResources.IdCommandSetupDefaultViewPresentation_Tooltip;
            Image = Resources.CommandResources.formato_por_defecto_16;
            // Only the large icon is converted with ToBitmap.
            LargeImage = Resources.CommandResources.establecerFormatoPresentacionPorDefecto32.ToBitmap();
        }
    }
}
