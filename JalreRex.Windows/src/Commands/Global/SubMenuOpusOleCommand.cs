/*
 * Ties the command to its GlobalCommandKeys entry. Initialize sets the caption, tooltip and small
 * icon from CommandResources and leaves LargeImage unassigned.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class SubMenuOpusOleCommand : Command
    {
        public SubMenuOpusOleCommand() : base(GlobalCommandKeys.SubMenuOpusOleCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandSubMenuOpusOle_Text;
            ToolTip = Resources.CommandResources.IdCommandSubMenuOpusOle_ToolTip;
            // The small icon is assigned directly, without conversion.
            Image = Resources.CommandResources.liga_office_16;
        }
    }
}
