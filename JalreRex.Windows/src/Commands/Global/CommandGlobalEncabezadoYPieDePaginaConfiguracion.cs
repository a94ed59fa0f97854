/*
 * Declares a display-only command. Its identifier is the class name passed to the base Command,
 * and Initialize assigns the text, tooltip and SVG image from CommandResources22 entries.
 */
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalEncabezadoYPieDePaginaConfiguracion : Command
    {
        public CommandGlobalEncabezadoYPieDePaginaConfiguracion() : base(nameof(CommandGlobalEncabezadoYPieDePaginaConfiguracion))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalEncabezadoYPieDePaginaConfiguracion_Text;
            ToolTip = CommandResources22.CommandGlobalEncabezadoYPieDePaginaConfiguracion_TooTip;
            SvgImage = CommandResources22.GlobalEncabezadoYPieDePaginaConfiguracion;
        }
    }
}
