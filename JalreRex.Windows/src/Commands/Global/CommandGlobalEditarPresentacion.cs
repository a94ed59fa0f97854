/*
 * Two commands are declared here, each registered under its own class name through nameof and each
 * setting its text, tooltip and SVG icon from CommandResources22 in an Initialize override.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Clase que contiene las propiedades del comando Control de Presentacion.
    /// </summary>
    public class CommandGlobalPresentacionMantenerPresentaciones : Command
    {
        /// <summary>
        /// The base name is this class's own name, so it differs from the Actualizar command
        /// declared below.
        /// </summary>
        public CommandGlobalPresentacionMantenerPresentaciones() : base(nameof(CommandGlobalPresentacionMantenerPresentaciones))
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Resource members follow the pattern class name plus _Text or _ToolTip, and the image
            // member drops the Command prefix.
            this.Text = CommandResources22.CommandGlobalPresentacionMantenerPresentaciones_Text;
            this.ToolTip = CommandResources22.CommandGlobalPresentacionMantenerPresentaciones_ToolTip;
            this.SvgImage = CommandResources22.GlobalPresentacionMantenerPresentaciones;
        }

    }
   
    /// <summary>
    /// Clase que contiene las propiedades del comando Control de Presentacion.
    /// </summary>
    public class CommandGlobalPresentacionActualizar : Command
    {
        /// <summary>
        /// Registered under its own class name, distinct from the command above even though both
        /// share the Presentacion prefix.
        /// </summary>
        public CommandGlobalPresentacionActualizar() : base(nameof(CommandGlobalPresentacionActualizar))
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Same member pattern as above: class name plus _Text or _ToolTip, and the icon
            // without the Command prefix.
            this.Text = CommandResources22.CommandGlobalPresentacionActualizar_Text;
            this.ToolTip = CommandResources22.CommandGlobalPresentacionActualizar_ToolTip;
            this.SvgImage = CommandResources22.GlobalPresentacionActualizar;
        }

    }
}
