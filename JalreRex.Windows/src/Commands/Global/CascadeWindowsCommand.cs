/*
 * Global command whose key goes to the base constructor and whose Initialize override takes its
 * caption, tooltip and small and large images from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class CascadeWindowsCommand : Command
    {
        public CascadeWindowsCommand() : base(GlobalCommandKeys.CascadeWindowsCommand)
        {
        }

        /// <summary>
        /// NoInlining stops the JIT from inlining this override into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandCascadeWindows_Text;
            ToolTip = Resources.CommandResources.IdCommandCascadeWindows_ToolTip;
            Image = Resources.CommandResources.ventana_cascada_16;
            LargeImage = Resources.CommandResources.cascada32.ToBitmap();
        }
    }
}
