/*
 * Registers the command under its GlobalCommandKeys entry through the base constructor. The
 * Initialize override sets the caption, tooltip and both icons from CommandResources.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    public class ExpandirTodoElAgrupadorCommand : Command
    {
        public ExpandirTodoElAgrupadorCommand() : base(GlobalCommandKeys.ExpandirTodoElAgrupadorCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources.CommandResources.IdCommandExpandirTodoElAgrupador_Text;
            ToolTip = Resources.CommandResources.IdCommandExpandirTodoElAgrupador_ToolTip;
            // The small and large icons are both assigned as they stand, so neither needs a
            // ToBitmap conversion.
            Image = Resources.CommandResources.todos_los_agrupadores16;
            LargeImage = Resources.CommandResources.todos_los_agrupadores32;
        }
    }
}
