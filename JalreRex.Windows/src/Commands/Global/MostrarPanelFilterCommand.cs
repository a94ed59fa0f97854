using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Muestra u oculta el panel de búsqueda, que filtra la vista por un texto en todas sus columnas.
    /// </summary>
    public class MostrarPanelFilterCommand : Command
    {
        public MostrarPanelFilterCommand() : base(GlobalCommandKeys.MostrarPanelFilterCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources22.CommandResources22.CommandGlobalFiltrarGlobal_Text;
            ToolTip = Resources22.CommandResources22.CommandGlobalFiltrarGlobal_ToolTip;
        }
    }
}
