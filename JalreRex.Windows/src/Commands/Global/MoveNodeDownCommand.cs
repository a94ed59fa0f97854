/*
 * Defines the move-node-down command. It is keyed by GlobalCommandKeys.MoveNodeDownCommand, sets
 * its caption, tooltip and icons in Initialize, and also exposes a public static identifier
 * string.
 */
using JalreRex.Windows.Commands;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class MoveNodeDownCommand: Command
    {
        public MoveNodeDownCommand() : base(GlobalCommandKeys.MoveNodeDownCommand)
        {
        }

        /// <summary>
        /// This is a public, writable static field. The static constructor gives it a value, but
        /// any code can replace it afterwards.
        /// </summary>
        public static string idCommandMoverNodoAbajo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = Global.Resources.CommandResources.idCommandMoverNodoAbajo_Text;
            this.ToolTip = Global.Resources.CommandResources.idCommandMoverNodoAbajo_ToolTip;
            this.Image = Global.Resources.CommandResources.inferior_16;
            this.LargeImage = Global.Resources.CommandResources.NivelAnterior16a.ToBitmap();
        }
        /// <summary>
        /// The static constructor runs once, before the type is first used, so
        /// idCommandMoverNodoAbajo already holds "MoverNodoAbajo" on any later read.
        /// </summary>
        static MoveNodeDownCommand()
        {
            idCommandMoverNodoAbajo = "MoverNodoAbajo";
        }
    }
}
