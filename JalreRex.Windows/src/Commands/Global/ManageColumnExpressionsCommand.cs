/*
 * Registers the command under its GlobalCommandKeys entry. The Initialize override reads the
 * caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ManageColumnExpressionsCommand : Command
    {
        public ManageColumnExpressionsCommand() : base(GlobalCommandKeys.ManageColumnExpressionsCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandManageColumnExpressions_Text;
            ToolTip = Resources.CommandResources.IdCommandManageColumnExpressions_ToolTip;
            Image = Resources.CommandResources.calcular_16;
            // The large icon goes through ToBitmap because its resource is of a different type
            // from the small one, which is assigned directly.
            LargeImage = Resources.CommandResources.formula32.ToBitmap();
        }
    }
}
