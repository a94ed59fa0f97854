/*
 * Defines a command that registers under its own class name and, in its Initialize override, takes
 * its text, tooltip and SVG icon from CommandResources22.
 */
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;



namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalAgruparAgrupar : Command
    {
        /// <summary>
        /// nameof gives the literal class name, so renaming the class also renames the command.
        /// </summary>
        public CommandGlobalAgruparAgrupar() : base(nameof(CommandGlobalAgruparAgrupar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalAgruparAgrupar_Text;
            this.ToolTip = CommandResources22.CommandGlobalAgruparAgrupar_ToolTip;
            this.SvgImage = CommandResources22.GlobalAgruparAgrupar; 
        }
    }
}
