/*
 * Lists the cost methods that can be chosen for stock leaving a warehouse, numbered 0 to 7 in
 * declaration order.
 */
namespace Opus.Control.Domain.Bodega
{
    public enum ConfiguracionCostoSalidasDeBodega
    {
        Promedio,
        UltimaEntrada,
        Planeado,
        PrecioOferta,
        PrecioPromedioPonderado,
        CostoPromedioPonderadoSinExistenciasInicio,
        MovimientoAnterior,
        PrimeraEntrada,
        /// <summary>
        /// This is an alias of value 4, so comparisons cannot tell it from PrecioPromedioPonderado,
        /// and ToString may return either name.
        /// </summary>
        CostoPromedioPonderadoConExistenciasInicio = PrecioPromedioPonderado
    }
}
