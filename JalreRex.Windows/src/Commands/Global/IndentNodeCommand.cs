/*
 * Defines the indent-node command. It is keyed by GlobalCommandKeys.IndentNodeCommand, and
 * Initialize sets its caption, tooltip and icons from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace JalreRex.Windows.Commands.Global
{
    public class IndentNodeCommand : Command
    {
        public IndentNodeCommand() : base(GlobalCommandKeys.IndentNodeCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()

        {
            this.Text = CommandResources.IdCommandIncrementarNivelNodo_Text;
            this.ToolTip = CommandResources.IdCommandIncrementarNivelNodo_ToolTip;
            this.Image = CommandResources.derecha_16;
            // The large image is made by calling ToBitmap on the Incrementar resource, while the
            // small image is assigned directly.
            this.LargeImage = CommandResources.Incrementar.ToBitmap();
        }
    }
}
