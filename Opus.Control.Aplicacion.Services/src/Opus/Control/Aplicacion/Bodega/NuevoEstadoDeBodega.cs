using Opus.Control.Domain.Bodega;

namespace Opus.Control.Aplicacion.Bodega
{
    /// <summary>
    /// Opens a new warehouse state for an issue that finds no stock, priced at the given unit
    /// amount, and moves the issue onto it.
    /// </summary>
    public static class NuevoEstadoDeBodega
    {
        public static EstadoDeBodega CrearEstado(MovimientoDeBodega movimiento, decimal importeUnitario)
        {
            var estado = new EstadoDeBodega(movimiento.EstadoDeBodega.Recurso)
            {
                PrecioUnitario = importeUnitario
            };
            movimiento.EstadoDeBodega = estado;
            movimiento.PrecioReal = importeUnitario;
            return estado;
        }
    }
}
