namespace JalreRex.Gui
{
    /// <summary>
    // Controlador, que puede formar parte del DrillDown.
    // Este controlador se encarga de sumar los totales de coste de recurso desde los hijos y mostrarlo en el locolizador correspondiente.
    // Ojo con cuando se va hacia abajo o hacia arriba debido a que hay que reemplazar el controlador correspondiente.
    /// </summary>
    public interface IDrillDownConSumaController : IController
    {
        /// <summary>
        /// Returns the summed resource cost total of the children, for display in the drill-down
        /// header.
        /// </summary>
        decimal CalculaTotalHeader();
    }
}
