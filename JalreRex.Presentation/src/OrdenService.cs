namespace JalreRex.Presentation
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Ordena las presentaciones de columna para los diálogos que las listan.
    /// </summary>
    public static class OrdenService
    {
        public static List<ColumnPresentation> OrdenarPorPosicion(IEnumerable<ColumnPresentation> columnas)
        {
            return columnas.OrderBy(c => c.Position).ToList();
        }

        public static List<ColumnPresentation> OrdenarPorOrden(IEnumerable<ColumnPresentation> columnas)
        {
            return columnas.OrderBy(c => c.Orden).ToList();
        }
    }
}
