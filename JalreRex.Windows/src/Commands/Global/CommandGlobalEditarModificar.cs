/*
 * Command keyed by its class name whose Initialize override fills Text, ToolTip and SvgImage from
 * the matching CommandResources22 members.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalEditarModificar : Command
    {
        /// <summary>
        /// Only the name reaches the base constructor; the text, tooltip and icon are set in
        /// Initialize instead.
        /// </summary>
        public CommandGlobalEditarModificar() : base(nameof(CommandGlobalEditarModificar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalEditarModificar_Text;
            this.ToolTip = CommandResources22.CommandGlobalEditarModificar_ToolTip;
            this.SvgImage = CommandResources22.GlobalEditarModificar;
        }
    }
}
