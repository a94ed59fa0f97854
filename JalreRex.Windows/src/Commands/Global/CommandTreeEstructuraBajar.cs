/*
 * Command keyed by its own class name that, in Initialize, reads its text, tooltip and icon from
 * CommandResources22.
 */
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandTreeEstructuraBajar : Command
    {
        /// <summary>
        /// nameof makes the registered name track the class name through any rename.
        /// </summary>
        public CommandTreeEstructuraBajar() : base(nameof(CommandTreeEstructuraBajar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandTreeEstructuraBajar_Text;
            this.ToolTip = CommandResources22.CommandTreeEstructuraBajar_ToolTip;
            this.SvgImage = CommandResources22.TreeEstructuraBajar;
        }
    }
}
