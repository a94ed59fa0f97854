using JalreRex.Commons;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Describes a task component's quantity still to execute under a change order. Most of its
    /// figures come straight from ComponenteTarea, so that reference must be set before any of them
    /// is read.
    /// </summary>
    public class ComponenteOrdenDeCambio : Entity, IComponente
    {
        public ComponenteOrdenDeCambio()
        {
        }
        public virtual IDesglosable EntidadPadre { get ; set ; }
        public virtual TipoComponenteOrdenDeCambio TipoComponenteOrdenDeCambio { get ; set ; }
        public virtual ComponenteTarea ComponenteTarea { get ; set ; }
        public virtual decimal CantidadPorEjecutar { get ; set ; }
        public virtual decimal CostoContratado => ComponenteTarea.CostoContratado;
        /// <summary>
        /// Quantity times contracted cost; for example, 10 units at 25.5 give 255.
        /// </summary>
        public virtual decimal ImporteTotal => decimal.Multiply(CantidadPorEjecutar, CostoContratado);
        public virtual string ContratoClave => ComponenteTarea.ContratoClave;
        /// <summary>
        /// Uses a safe cast, so a null parent or a parent that is not an Entity yields null instead
        /// of throwing.
        /// </summary>
        public virtual string OrdenDeCambioClave => (EntidadPadre as Entity)?.Clave;
        public virtual string TareaClave => ComponenteTarea.TareaClave;
        public virtual string TareaUnidad => ComponenteTarea.TareaUnidad;
        public virtual decimal TareaCostoPlaneacion => ComponenteTarea.CostoPlaneacion;
        public virtual decimal PrecioTope => ComponenteTarea.PrecioTope;
    }
}
