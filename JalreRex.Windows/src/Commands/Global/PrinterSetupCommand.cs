/*
 * Registers the command under its GlobalCommandKeys entry through the base constructor. Initialize
 * loads the caption, tooltip and both icon sizes from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class PrinterSetupCommand : Command
    {
        public PrinterSetupCommand() : base(GlobalCommandKeys.PrinterSetupCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandConfigurarImpresora_Text;
            ToolTip = Resources.CommandResources.IdCommandConfigurarImpresora_ToolTip;
            // Each of the two icon resources is converted with ToBitmap before it is assigned.
            Image = Resources.CommandResources.configurarImpresora16.ToBitmap();
            LargeImage = Resources.CommandResources.configurarImpresora32.ToBitmap();
        }
    }
}
