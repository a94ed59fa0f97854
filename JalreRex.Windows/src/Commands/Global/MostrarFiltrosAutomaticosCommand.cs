using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Muestra u oculta el renglón de filtros automáticos; el menú de columnas de las vistas lo ofrece.
    /// </summary>
    public class MostrarFiltrosAutomaticosCommand : Command
    {
        public MostrarFiltrosAutomaticosCommand() : base(GlobalCommandKeys.MostrarFiltrosAutomaticosCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = "Filtros automáticos";
            ToolTip = "Muestra u oculta el renglón de filtros automáticos de la vista";
        }
    }
}
