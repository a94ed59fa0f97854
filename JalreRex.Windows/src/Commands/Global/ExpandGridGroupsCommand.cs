/*
 * Gives the command its GlobalCommandKeys entry through the base constructor. Initialize loads the
 * caption, tooltip and both icon sizes from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandGridGroupsCommand : Command
    {
        public ExpandGridGroupsCommand() : base(GlobalCommandKeys.ExpandGridGroupsCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirGridGrupos_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirGridGrupos_ToolTip;
            // Both icons are assigned without conversion, so their resources share one type.
            Image = Resources.CommandResources.niveles16_;
            LargeImage = Resources.CommandResources.niveles32_;
        }
    }
}
