/*
 * Defines the move-node-up command. It mirrors the move-down command: it is keyed by
 * GlobalCommandKeys.MoveNodeUpCommand, fills its caption, tooltip and icons in Initialize, and
 * publishes a static identifier string.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class MoveNodeUpCommand : Command
    {
        public MoveNodeUpCommand() : base(GlobalCommandKeys.MoveNodeUpCommand)
        {
        }

        /// <summary>
        /// This is a public, writable static field. The static constructor assigns it once, and any
        /// caller may overwrite it later.
        /// </summary>
        public static string IdCommandMoverNodoArriba;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = Global.Resources.CommandResources.IdCommandMoverNodoArriba_Text;
            this.ToolTip = Global.Resources.CommandResources.IdCommandMoverNodoArriba_ToolTip;
            this.Image = Global.Resources.CommandResources.superior_16;
            // The large image comes from calling ToBitmap on the SiguienteNivel2 resource, while
            // the small image uses superior_16 directly.
            this.LargeImage = Global.Resources.CommandResources.SiguienteNivel2.ToBitmap();
        }
        /// <summary>
        /// The static constructor runs once per type, before the first access, so
        /// IdCommandMoverNodoArriba is set before any read.
        /// </summary>
        static MoveNodeUpCommand()
        {
            IdCommandMoverNodoArriba = "MoverNodoArriba";
        }
    }
}
