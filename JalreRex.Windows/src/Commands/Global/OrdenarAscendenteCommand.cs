using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Ordena por la columna en orden ascendente; el menú de columnas de las vistas lo ofrece.
    /// </summary>
    public class OrdenarAscendenteCommand : Command
    {
        public OrdenarAscendenteCommand() : base(GlobalCommandKeys.OrdenarAscendenteCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = "Orden ascendente";
            ToolTip = "Ordena la vista por la columna en orden ascendente";
        }
    }
}
