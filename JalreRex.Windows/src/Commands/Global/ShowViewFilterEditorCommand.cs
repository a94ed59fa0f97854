/*
 * Registers the command under its GlobalCommandKeys entry. The Initialize override sets the
 * caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ShowViewFilterEditorCommand : Command
    {
        public ShowViewFilterEditorCommand() : base(GlobalCommandKeys.ShowViewFilterEditorCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // These keys start with a lowercase "idCommand", and the resources must use that same
            // spelling.
            Text = Resources.CommandResources.idCommandShowFilterEditor_Text;
            ToolTip = Resources.CommandResources.idCommandShowFilterEditor_ToolTip;
            Image = Resources.CommandResources.filtrar_Editor16;
            LargeImage = Resources.CommandResources.filtrar_Editor32;
        }
    }
}
