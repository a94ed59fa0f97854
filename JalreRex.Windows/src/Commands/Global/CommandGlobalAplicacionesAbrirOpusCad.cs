/*
 * Defines a command named after its own class, whose caption, tooltip and icon are all looked up
 * in CommandResources22.
 */
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Sets the ribbon text, tooltip and SVG icon from CommandResources22.
    /// </summary>
    public class CommandGlobalAplicacionesAbrirOpusCad : Command
    {
        /// <summary>
        /// nameof gives the class name as a compile-time constant, so renaming the class renames
        /// the command too.
        /// </summary>
        public CommandGlobalAplicacionesAbrirOpusCad() : base(nameof(CommandGlobalAplicacionesAbrirOpusCad))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalAplicacionesAbrirOpusCad_Text;
            ToolTip = CommandResources22.CommandGlobalAplicacionesAbrirOpusCad_ToolTip;
            SvgImage = CommandResources22.GlobalAplicacionesAbrirOpusCad;
        }
    }
}
