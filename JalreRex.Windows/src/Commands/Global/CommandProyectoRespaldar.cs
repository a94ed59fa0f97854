/*
 * Four commands are declared here, each registered under its own class name through nameof and
 * each setting its text, tooltip and SVG icon from CommandResources22 in an Initialize override.
 * They differ only in which resource members they read.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandProyectoRespaldar : Command
    {
        /// <summary>
        /// The base name equals the class name, so each of the four commands here is registered
        /// under a distinct name.
        /// </summary>
        public CommandProyectoRespaldar() : base(nameof(CommandProyectoRespaldar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandProyectoRespaldar_Text;
            this.ToolTip = CommandResources22.CommandProyectoRespaldar_ToolTip;
            // These resource members carry no Global segment, unlike those read by the
            // CommandGlobal classes.
            this.SvgImage = CommandResources22.ProyectoRespaldar;
        }
    }
    
    public class CommandProyectoRestaurar : Command
    {
        public CommandProyectoRestaurar() : base(nameof(CommandProyectoRestaurar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandProyectoRestaurar_Text;
            this.ToolTip = CommandResources22.CommandProyectoRestaurar_ToolTip;
            this.SvgImage = CommandResources22.ProyectoRestaurar;
        }
    }

    public class CommandProyectoRespaldarVariasObras : Command
    {
        public CommandProyectoRespaldarVariasObras() : base(nameof(CommandProyectoRespaldarVariasObras))
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Text and tooltip members are named after the class with _Text and _ToolTip appended.
            this.Text = CommandResources22.CommandProyectoRespaldarVariasObras_Text;
            this.ToolTip = CommandResources22.CommandProyectoRespaldarVariasObras_ToolTip;
            this.SvgImage = CommandResources22.ProyectoRespaldarVariasObras;
        }
    }

    public class CommandProyectoRestaurarMasDeUnaObra : Command
    {
        public CommandProyectoRestaurarMasDeUnaObra() : base(nameof(CommandProyectoRestaurarMasDeUnaObra))
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandProyectoRestaurarMasDeUnaObra_Text;
            this.ToolTip = CommandResources22.CommandProyectoRestaurarMasDeUnaObra_ToolTip;
            // The icon member here is ProyectoRespaldarYRestaurarRestaurarMasDeUnaObra, which does
            // not follow the class-name pattern that the text and tooltip members use.
            this.SvgImage = CommandResources22.ProyectoRespaldarYRestaurarRestaurarMasDeUnaObra;
        }
    }
}
