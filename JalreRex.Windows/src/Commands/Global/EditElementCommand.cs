/*
 * Defines the edit-element command. The constructor passes GlobalCommandKeys.EditElementCommand to
 * the base Command, and Initialize fills in its caption, tooltip and both icons from
 * CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class EditElementCommand: Command
    {
        public EditElementCommand() : base(GlobalCommandKeys.EditElementCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandModificarElemento_Text;
            this.ToolTip = CommandResources.IdCommandModificarElemento_ToolTip;
            // Both images are taken from the resources as they are, with no ToBitmap conversion,
            // and the 16 and 32 variants go to Image and LargeImage.
            this.Image = global::JalreRex.Windows.Commands.Global.Resources.CommandResources.modificar_16;
            this.LargeImage = global::JalreRex.Windows.Commands.Global.Resources.CommandResources.modificar_32;
        }

    }
}
