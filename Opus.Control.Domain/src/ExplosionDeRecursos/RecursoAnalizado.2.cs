using Opus.Control.Domain.Trabajadores;
using Opus.Control.Domain.Transacciones;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

using JalreRex.Domain;

namespace Opus.Control.Domain.ExplosionDeRecursos
{    
    /// <summary>
    /// Resource analysed as part of a project breakdown. Members are virtual so NHibernate can
    /// proxy them for lazy loading.
    /// </summary>
    public class RecursoAnalizado : EntidadDesglosable
    {        
        public virtual decimal Cantidad { get; set; }

        /// <summary>
        /// Kept apart from Cantidad, so the quantity held in the matrix can differ from the
        /// analysed quantity.
        /// </summary>
        public virtual decimal CantidadEnMatriz { get; set; }

        public virtual decimal CostoUnitario { get; set; }

        public virtual decimal Total { get; set; }

        public virtual UnidadMedida Unidad { get; set; }

        public virtual TipoUnidadMedida TipoUnidad { get; set; }

        /// <summary>
        /// When set, PorcentajeParticipacion is the meaningful share for this resource rather than
        /// a plain quantity.
        /// </summary>
        public virtual bool EsPorcentaje { get; set; }

        public virtual decimal PorcentajeParticipacion { get; set; }

        public virtual Familia Familia { get; set; }

        //Recurso Analizado
        //Se toma como el origen del analisis de los recursos
        public virtual Recurso Recurso { get; set; }

        //Salario base de un contrato
        //con peso
        public virtual decimal Peso { get; set; }
        /// <summary>
        /// Paired with Peso; for contracts this is the upper bound payable as piecework.
        /// </summary>
        public virtual decimal SalarioDestajoMaximoPagable { get; set; }
        
        public virtual decimal TotalSalarioBase { get { return 0.0M; } }
        public virtual decimal TotalDestajoMaximo { get { return 0.0M; } }

        /// <summary>
        /// Indica si las propiedades de la entidad pueden ser cambiadas al momento de analizar un recurso.
        /// </summary>
        public virtual bool Administrable
        {
            // Callers may edit this entity's properties while analysing a resource; it is always
            // true here.
            get
            {
                return true;
            }
        }
    }
}
