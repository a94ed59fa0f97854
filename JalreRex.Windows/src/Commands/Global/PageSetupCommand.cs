/*
 * Gives the command its key from GlobalCommandKeys. Initialize sets the caption, tooltip and both
 * icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class PageSetupCommand : Command
    {
        public PageSetupCommand() : base(GlobalCommandKeys.PageSetupCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandConfigurarPagina_Text;
            ToolTip = Resources.CommandResources.IdCommandConfigurarPagina_ToolTip;
            // Both icons are converted with ToBitmap, so each resource is of a type that must be
            // turned into a bitmap before it is assigned.
            Image = Resources.CommandResources.configurarPagina16.ToBitmap();
            LargeImage = Resources.CommandResources.configurarPagina32.ToBitmap();
        }
    }
}
