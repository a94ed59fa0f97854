/*
 * Command named after its class; in Initialize it takes its display text, tooltip and SVG icon
 * from CommandResources22 members with the same name.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalVerExploradorDeParametricos : Command
    {
        public CommandGlobalVerExploradorDeParametricos() : base(nameof(CommandGlobalVerExploradorDeParametricos))
        {
        }

        /// <summary>
        /// NoInlining keeps Initialize a separate method in compiled code rather than inlined into
        /// its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalVerExploradorDeParametricos_Text;
            this.ToolTip = CommandResources22.CommandGlobalVerExploradorDeParametricos_ToolTip;
            this.SvgImage = CommandResources22.GlobalVerExploradorDeParametricos;
        }
    }
}
