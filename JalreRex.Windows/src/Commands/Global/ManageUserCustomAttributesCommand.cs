/*
 * Ties the command to its GlobalCommandKeys entry through the base constructor. Initialize sets
 * the caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;
namespace JalreRex.Windows.Commands.Global
{
    public class ManageUserCustomAttributesCommand : Command
    {
        public ManageUserCustomAttributesCommand() : base(GlobalCommandKeys.ManageUserCustomAttributesCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandAdministrarADUs_Text;
            ToolTip = Resources.CommandResources.IdCommandAdministrarADUs_ToolTip;
            Image = Resources.CommandResources.personalizar_campos_16;
            // Only the large icon is converted with ToBitmap; the small icon resource is assigned
            // as it stands.
            LargeImage = Resources.CommandResources.mantenercamposdeusuario32.ToBitmap();
        }
    }
}
