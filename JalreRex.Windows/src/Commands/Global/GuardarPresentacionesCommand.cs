/*
 * Gives the command its GlobalCommandKeys entry. The Initialize override loads the caption,
 * tooltip and both icon sizes from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class GuardarPresentacionesCommand : Command
    {
        public GuardarPresentacionesCommand() : base(GlobalCommandKeys.GuardarPresentacionesCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandGuardarPresentaciones_Text;
            ToolTip = Resources.CommandResources.IdCommandGuardarPresentaciones_ToolTip;
            // Neither icon is converted, so both resources must already be of the type Image and
            // LargeImage accept.
            Image = Resources.CommandResources.guardarPresentaciones16;
            LargeImage = Resources.CommandResources.guardarPresentaciones32;
        }
    }
}
