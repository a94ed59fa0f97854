/*
 * Command registered under its class name; Initialize takes its display text, tooltip and SVG icon
 * from CommandResources22.
 */
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;


namespace JalreRex.Windows.Commands.Global
{
    public class CommandTreeEstructuraIncrementar : Command
    {
        /// <summary>
        /// Only the name goes to the base constructor; the display properties are set in
        /// Initialize.
        /// </summary>
        public CommandTreeEstructuraIncrementar() : base(nameof(CommandTreeEstructuraIncrementar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandTreeEstructuraIncrementar_Text;
            this.ToolTip = CommandResources22.CommandTreeEstructuraIncrementar_ToolTip;
            this.SvgImage = CommandResources22.TreeEstructuraIncrementar; 
        }
    }
}
