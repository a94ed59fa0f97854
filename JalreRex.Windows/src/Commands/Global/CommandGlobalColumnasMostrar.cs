/*
 * Gives a command its class name as identifier and fills its caption, tooltip and icon from
 * CommandResources22.
 */
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Sets the ribbon text, tooltip and SVG icon from CommandResources22.
    /// </summary>
    public class CommandGlobalColumnasMostrar : Command
    {
        /// <summary>
        /// nameof is evaluated at compile time, so the base name follows any class rename.
        /// </summary>
        public CommandGlobalColumnasMostrar() : base(nameof(CommandGlobalColumnasMostrar))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalColumnasMostrar_Text;
            ToolTip = CommandResources22.CommandGlobalColumnasMostrar_ToolTip;
            SvgImage = CommandResources22.GlobalColumnasMostrar;
        }
    }
}
