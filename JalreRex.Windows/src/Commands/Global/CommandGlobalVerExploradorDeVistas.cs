/*
 * Command keyed by its own class name; Initialize fills its text, tooltip and SVG image from
 * CommandResources22 members.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalVerExploradorDeVistas : Command
    {
        public CommandGlobalVerExploradorDeVistas() : base(nameof(CommandGlobalVerExploradorDeVistas))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // Resource members are the class name plus _Text or _ToolTip; the image drops the
            // Command prefix.
            this.Text = CommandResources22.CommandGlobalVerExploradorDeVistas_Text;
            this.ToolTip = CommandResources22.CommandGlobalVerExploradorDeVistas_ToolTip;
            this.SvgImage = CommandResources22.GlobalVerExploradorDeVistas;
        }
    }
}
