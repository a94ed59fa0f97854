/*
 * Declares a command identified by its class name, whose caption, tooltip and SVG icon are read
 * from CommandResources22 when Initialize runs.
 */
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Sets the ribbon text, tooltip and SVG icon from CommandResources22.
    /// </summary>
    public class CommandGlobalComplementariasCambiarFamiliaSubfamilia : Command
    {
        public CommandGlobalComplementariasCambiarFamiliaSubfamilia() : base(nameof(CommandGlobalComplementariasCambiarFamiliaSubfamilia))
        {
        }

        /// <summary>
        /// Text, ToolTip and SvgImage are overwritten from static resource members on every call of
        /// this override.
        /// </summary>
        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalComplementariasCambiarFamiliaSubfamilia_Text;
            ToolTip = CommandResources22.CommandGlobalComplementariasCambiarFamiliaSubfamilia_ToolTip;
            SvgImage = CommandResources22.GlobalComplementariasCambiarFamiliaSubfamilia;
        }
    }
}
