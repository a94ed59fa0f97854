/*
 * Defines the select-all command. It is keyed by GlobalCommandKeys.SelectAllCommand, and
 * Initialize assigns its caption, tooltip and icons from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class SelectAllCommand : Command
    {
        public SelectAllCommand() : base(GlobalCommandKeys.SelectAllCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.idCommandSeleccionarTodo_Text;
            this.ToolTip = CommandResources.idCommandSeleccionarTodo_ToolTip;
            this.Image = CommandResources.seleccionar_todo_16;
            // The large image is produced with ToBitmap from seleccionartodo32, while the small
            // image seleccionar_todo_16 is assigned as it is.
            this.LargeImage = CommandResources.seleccionartodo32.ToBitmap();
        }
    }
}
