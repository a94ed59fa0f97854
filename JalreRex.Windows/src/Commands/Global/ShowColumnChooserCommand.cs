/*
 * Gives the command its GlobalCommandKeys entry through the base constructor. Initialize sets its
 * caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ShowColumnChooserCommand : Command
    {
        public ShowColumnChooserCommand() : base(GlobalCommandKeys.ShowColumnChooserCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandShowColumnChooser_Text;
            ToolTip = Resources.CommandResources.IdCommandShowColumnChooser_ToolTip;
            Image = Resources.CommandResources.mostrar_16;
            // The large icon goes through ToBitmap because its resource is of a different type
            // from the small one.
            LargeImage = Resources.CommandResources.mostrarselectordecolumnas32.ToBitmap();
        }
    }
}
