/*
 * Declares a command identified by its class name, with all three display values read from
 * CommandResources22.
 */
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Sets the ribbon text, tooltip and SVG icon from CommandResources22.
    /// </summary>
    public class CommandGlobalAplicacionesAdjuntarDocumento : Command
    {
        public CommandGlobalAplicacionesAdjuntarDocumento() : base(nameof(CommandGlobalAplicacionesAdjuntarDocumento))
        {
        }

        /// <summary>
        /// The caption and tooltip use resource names with _Text and _ToolTip suffixes, while the
        /// icon uses the name without the Command prefix.
        /// </summary>
        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalAplicacionesAdjuntarDocumento_Text;
            ToolTip = CommandResources22.CommandGlobalAplicacionesAdjuntarDocumento_ToolTip;
            SvgImage = CommandResources22.GlobalAplicacionesAdjuntarDocumento;
        }
    }
}
