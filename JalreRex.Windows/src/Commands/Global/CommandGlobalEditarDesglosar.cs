/*
 * Command keyed by its class name; its Initialize override sets the text, tooltip and SvgImage
 * shown for it from CommandResources22.
 */
using System.Runtime.CompilerServices;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;



namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalEditarDesglosar : Command
    {
        /// <summary>
        /// nameof ties the base name to the class name, so no separate literal has to be kept in
        /// step.
        /// </summary>
        public CommandGlobalEditarDesglosar() : base(nameof(CommandGlobalEditarDesglosar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalEditarDesglosar_Text;
            this.ToolTip = CommandResources22.CommandGlobalEditarDesglosar_ToolTip;
            this.SvgImage = CommandResources22.GlobalEditarDesglosar; 
        }
    }
}
