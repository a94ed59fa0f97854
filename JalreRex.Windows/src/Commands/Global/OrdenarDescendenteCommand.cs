using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Ordena por la columna en orden descendente; el menú de columnas de las vistas lo ofrece.
    /// </summary>
    public class OrdenarDescendenteCommand : Command
    {
        public OrdenarDescendenteCommand() : base(GlobalCommandKeys.OrdenarDescendenteCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = "Orden descendente";
            ToolTip = "Ordena la vista por la columna en orden descendente";
        }
    }
}
