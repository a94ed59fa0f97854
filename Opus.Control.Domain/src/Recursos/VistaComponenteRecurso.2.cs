/*
 * Describes a persisted row for one component of a resource. It points to its parent breakdownable
 * entity through PadreId and Padre, and to the first-level resource that lists it through
 * RecursoId. It also carries copies of that resource's catalog data, alongside the component's own
 * quantity, position and cost figures. Family and subfamily are held as plain strings rather than
 * the Familia objects used on Recurso.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Recursos;
using System;

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Representación en la BD del ComponenteRecurso
    /// </summary>
    public class VistaComponenteRecurso : Entity, ICosto
    {
        /// <summary>
        /// Identificador del objeto padre
        /// </summary>
        public virtual int PadreId { get; set; }
        /// <summary>
        /// Referencia al objeto padre
        /// </summary>
        public virtual EntidadDesglosable Padre { get; set; }
        /// <summary>
        /// Identificador del recurso (primer nivel) que establece a este como su componente
        /// </summary>
        public virtual int RecursoId { get; set; }
        public virtual decimal CostoBaseOferta { get; set; }
        public virtual decimal PrecioOferta { get; set; }
        public virtual DateTime Actualizacion { get; set; }
        public virtual string Familia { get; set; }
        public virtual string SubFamilia { get; set; }
        public virtual bool Indivisible { get; set; } = true;
        public virtual UnidadMedida UnidadMedida { get; set; }
        public virtual bool EsPorcentaje { get; set; } = true;
        public virtual Composicion Composicion { get; set; }
        public virtual TipoRecurso TipoRecurso { get; set; }
        public virtual TipoSubContrato TipoSubContrato { get; set; }
        public virtual string ClaveUnica { get; set; }
        /// <summary>
        /// Like Indivisible, EsPorcentaje and Administrable, this starts as true for a new instance
        /// unless the loader or a caller overwrites it.
        /// </summary>
        public virtual bool DefineRendimiento { get; set; } = true;
        public virtual string ClaveUnidad { get; set; }
        public virtual int Posicion { get; set; }
        public virtual decimal Cantidad { get; set; }
        public virtual decimal CostoPlaneacion { get; set; }
        public virtual decimal Total { get; set; }
        /// <summary>
        /// CantidadRelativa and Rendimiento are stored next to Cantidad; this class enforces no
        /// relation between them.
        /// </summary>
        public virtual decimal CantidadRelativa { get; set; }
        public virtual decimal Rendimiento { get; set; }
        public virtual decimal UEjecutoras { get; set; }
        public virtual bool Administrable { get; set; } = true;

        private void CalcularTotal()
        {
        }
    }
}
