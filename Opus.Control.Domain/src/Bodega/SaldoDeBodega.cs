namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// Quantity and amount of a warehouse state at a point of the costing of its movements.
    /// </summary>
    public class SaldoDeBodega
    {
        public virtual decimal Cantidad { get; set; }

        public virtual decimal Importe { get; set; }

        /// <summary>
        /// Adds a movement's quantity and amount; an issue is passed with negative quantity.
        /// </summary>
        public virtual void Actualizar(decimal cantidad, decimal importe)
        {
            Cantidad += cantidad;
            Importe += importe;
        }
    }
}
