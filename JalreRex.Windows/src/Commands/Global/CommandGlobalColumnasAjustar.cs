/*
 * Builds a command whose base name is the class name and whose display values come from
 * CommandResources22.
 */
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Sets the ribbon text, tooltip and SVG icon from CommandResources22.
    /// </summary>
    public class CommandGlobalColumnasAjustar : Command
    {
        public CommandGlobalColumnasAjustar() : base(nameof(CommandGlobalColumnasAjustar))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalColumnasAjustar_Text;
            ToolTip = CommandResources22.CommandGlobalColumnasAjustar_ToolTip;
            // The icon resource name drops the Command prefix that the text and tooltip entries
            // carry.
            SvgImage = CommandResources22.GlobalColumnasAjustar;
        }
    }
}
