using JalreRex.Commons;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using System;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Records one concept's executed quantity and agreed amount within a parent entity. It also
    /// keeps its own copies of the concept's key, description, unit and price, plus whether and
    /// when the row was imported.
    /// </summary>
    public class ComponenteEstimacionPorCobrar : Entity, IComponente
    {
        public ComponenteEstimacionPorCobrar()
        {
        }

        public virtual PlanDeEjecucion.Concepto Concepto { get; set; }

        public virtual decimal CantidadEjecutada { get; set; }

        public virtual decimal Importe { get; set; } //precio convenido

        public virtual bool Importado { get; set; }

        public virtual DateTime FechaImportacion { get; set; }
        public virtual string ClaveConcepto { get ; set ; }
        public virtual string DescripcionConcepto { get ; set ; }
        public virtual string UnidadConcepto { get ; set ; }
        public virtual decimal PrecioConcepto { get ; set ; }
        public virtual IDesglosable EntidadPadre { get ; set ; }
        /// <summary>
        /// Throws if EntidadPadre has not been set.
        /// </summary>
        public virtual int PadreId => EntidadPadre.Id;
    }
}
