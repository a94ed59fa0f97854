/*
 * Command whose base name is its class name and whose Initialize override reads text, tooltip and
 * icon from CommandResources22.
 */
using DevExpress.Utils.Svg;
using JalreRex.Windows.Commands.Global.Resources22;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalPortapapelesSeleccionar : Command
    {
        /// <summary>
        /// The constructor passes only the name; this class assigns its three display properties in
        /// Initialize alone.
        /// </summary>
        public CommandGlobalPortapapelesSeleccionar() : base(nameof(CommandGlobalPortapapelesSeleccionar))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources22.CommandGlobalPortapapelesSeleccionar_Text;
            this.ToolTip = CommandResources22.CommandGlobalPortapapelesSeleccionar_ToolTip;
            this.SvgImage = CommandResources22.GlobalPortapapelesSeleccionar;
        }
    }
}
