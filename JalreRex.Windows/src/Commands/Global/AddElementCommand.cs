/*
 * Gives a command its key and its display data: the constructor hands its GlobalCommandKeys entry
 * to the base Command, and the Initialize override sets the caption, tooltip and both icons from
 * CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class AddElementCommand : Command
    {
        public AddElementCommand() : base(GlobalCommandKeys.AddElementCommand)
        {
        }

        /// <summary>
        /// MethodImplOptions.NoInlining stops the JIT from inlining this override into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandAgregarElemento_Text;
            ToolTip = Resources.CommandResources.IdCommandAgregarElemento_ToolTip;
            Image = Resources.CommandResources.elemento16;
            LargeImage = Resources.CommandResources.elemento_32;
        }
    }
}
