/*
 * Command whose base name is its class name and whose Initialize override fills Text, ToolTip and
 * SvgImage from CommandResources22 members.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalAgruparOrdenar : Command
    {
        public CommandGlobalAgruparOrdenar() : base(nameof(CommandGlobalAgruparOrdenar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalAgruparOrdenar_Text;
            // The tooltip member here is spelled Tooltip with a lowercase t, unlike the ToolTip
            // property it feeds.
            this.ToolTip = CommandResources22.CommandGlobalAgruparOrdenar_Tooltip;
            this.SvgImage = CommandResources22.GlobalAgruparOrdenar;
        }
    }
}
