/*
 * Registers the command under its GlobalCommandKeys entry. Initialize sets the caption, tooltip
 * and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ManageViewRowsPresentationCommand : Command
    {
        public ManageViewRowsPresentationCommand() : base(GlobalCommandKeys.ManageViewRowsPresentationCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandManageViewRowsPresentation_Text;
            // This key reads "Manager" where the caption key reads "Manage", and the resources
            // must use these same spellings.
            ToolTip = Resources.CommandResources.IdCommandManagerViewRowsPresentation_ToolTip;
            // Here the small icon is the one converted with ToBitmap; the large one is assigned
            // directly.
            Image = Resources.CommandResources.formatorenglon16.ToBitmap();
            LargeImage = Resources.CommandResources.formato_renglon_32;
        }
    }
}
