/*
 * Carries one row of quantity, price, amount and identifier values as freely settable properties
 * with no logic, deriving from Entity.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.Bodega {
    public class VistaEntradasBodega : Entity {
        
        public virtual int EstadoDeBodegaId { get; set; }
        public virtual string ClaveUnidad { get; set; }
        public virtual decimal PrecioOferta { get; set; }
        public virtual decimal PrecioPlaneacion { get; set; }
        public virtual decimal Cantidad { get; set; }
        public virtual int PadreId { get; set; }
        public virtual decimal PrecioReal { get; set; }
        public virtual decimal PrecioDeCompra { get; set; }
        public virtual decimal Importe { get; set; }
        public virtual decimal CantidadTotalProgramada { get; set; }
        public virtual decimal CantidadOrdenada { get; set; }
        public virtual decimal CantidadAcumuladaPorReferencia { get; set; }
        public virtual decimal CantidadFaltante { get; set; }
        /// <summary>
        /// Starts as true for each new instance unless a caller assigns false, the same initial
        /// value MovimientoDeBodega gives its Indivisible.
        /// </summary>
        public virtual bool Indivisible { get; set; } = true;
    }
}
