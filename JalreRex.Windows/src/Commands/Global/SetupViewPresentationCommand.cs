/*
 * Binds the command to its GlobalCommandKeys entry. Initialize takes the caption, tooltip and both
 * icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class SetupViewPresentationCommand : Command
    {
        public SetupViewPresentationCommand() : base(GlobalCommandKeys.SetupViewPresentationCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandAplicarFormatoVista_Text;
            ToolTip = Resources.CommandResources.IdCommandAplicarFormatoVista_ToolTip;
            // The small icon is the one converted with ToBitmap; the large resource is assigned as
            // it stands, so the two differ in type.
            Image = Resources.CommandResources.modificarformatodevista16.ToBitmap();
            LargeImage = Resources.CommandResources.formato_columnas_32;
        }
    }
}
