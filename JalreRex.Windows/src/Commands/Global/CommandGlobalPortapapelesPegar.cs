/*
 * Command keyed by its own class name that assigns its text, tooltip and SVG image from
 * CommandResources22 inside Initialize.
 */
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalPortapapelesPegar : Command
    {
        public CommandGlobalPortapapelesPegar() : base(nameof(CommandGlobalPortapapelesPegar))
        {
        }

        /// <summary>
        /// The attribute stops the JIT from inlining this override at its call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalPortapapelesPegar_Text;
            this.ToolTip = CommandResources22.CommandGlobalPortapapelesPegar_ToolTip;
            this.SvgImage = CommandResources22.GlobalPortapapelesPegar;
        }
    }
}
