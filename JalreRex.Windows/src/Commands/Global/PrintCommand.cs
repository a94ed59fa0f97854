/*
 * Defines the print command. The constructor hands GlobalCommandKeys.PrintCommand to the base
 * Command, and Initialize sets its caption, tooltip and images from CommandResources.
 */
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands.Global
{
    public class PrintCommand : Command
    {
        public PrintCommand() : base(GlobalCommandKeys.PrintCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            this.Text = CommandResources.IdCommandImprimir_Text;
            this.ToolTip = CommandResources.IdCommandImprimir_ToolTip;
            // Image and LargeImage are both set to the same Imprimir32 resource, so the small and
            // large slots show one picture.
            this.Image = global::JalreRex.Windows.Commands.Global.Resources.CommandResources.Imprimir32;
            this.LargeImage = global::JalreRex.Windows.Commands.Global.Resources.CommandResources.Imprimir32;
        }

    }
}
