using JalreRex.Commons;
using JalreRex.Domain;
using Opus.Control.Domain.PlaneacionDeEquipos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Equipment rental line of a contract. Its key and description always come from the real
    /// resource in EquipoReal, not from stored values.
    /// </summary>
    public class ComponenteContratoEquipo : ComponenteContrato, IOdooObject
    {
        public virtual EquipoEnObra Equipo { get; set; }
        public virtual Recurso EquipoReal { get; set; }

        /// <summary>
        /// The setter discards any assigned value, so the key always mirrors EquipoReal. Reading it
        /// throws if EquipoReal is null.
        /// </summary>
        public override string Clave { get => EquipoReal.Clave; set { } }

        public override string Descripcion { get => EquipoReal.Descripcion; set { } }

        public ComponenteContratoEquipo(Contrato contrato, EquipoEnObra recurso) : base(contrato)
        {
            Equipo = recurso;
            // recurso must be non-null. The real resource is taken from the site equipment record.
            EquipoReal = recurso.Recurso;
        }

        /// <summary>
        /// Use this when there is no site equipment record. Equipo stays null, so code that reads
        /// Equipo must handle null.
        /// </summary>
        public ComponenteContratoEquipo(Contrato contrato, Recurso recurso) : base(contrato)
        {
            Equipo = null;
            EquipoReal = recurso;
        }

        /// <summary>
        /// Leaves EquipoReal null, so Clave and Descripcion cannot be read until it is set.
        /// </summary>
        public ComponenteContratoEquipo() : base()
        {

        }

        public virtual TipoControlEquipo TipoControlEquipo { get; set; }

        /// <summary>
        /// El precio por periodo que se pacto al final.
        /// </summary>
        public virtual decimal PrecioPorPeriodo { get; set; }

        public virtual decimal PrecioTotal { get; set; }

        /// <summary>
        /// Para el caso de precio tope, el número de horas por periodo.
        /// </summary>
        public virtual int NumeroMaximoHorasPorPeriodo { get; set; }



        /// <summary>
        /// Horas planeadas en la operación.
        /// </summary>
        public virtual decimal HorasPlaneadas { get; set; }

        /// <summary>
        /// Costo de planeación por periodo.
        /// </summary>
        public virtual decimal CostoPlaneacion { get; set; }

        /// <summary>
        /// Costo total de planeación.
        /// </summary>
        public virtual decimal CostoTotalPlaneacion { get; set; }

        /// <summary>
        /// Costo por hora de operación.
        /// </summary>
        public virtual decimal CostoPorHora => HorasPlaneadas != 0 ? CostoPlaneacion / HorasPlaneadas : 0;

        
    }
}
