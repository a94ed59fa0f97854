/*
 * Flat row with a resource's quantity for one contract and one warehouse state. It holds the
 * resource key and description, the unit of measure, a parent id with a parent flag, and a
 * laboratory id. It has no logic, only settable properties on top of Entity.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Bodega;

namespace Opus.Control.Domain.Contratos
{
    public class VistaComponenteEstadoDeBodega : Entity
    {
        /// <summary>
        /// Related records are plain int ids, not object references, so nothing is reached through
        /// this row.
        /// </summary>
        public virtual int ContratoId { get; set; }
        public virtual int EstadoDeBodegaId { get; set; }
        public virtual int RecursoId { get; set; }
        public virtual string DescripcionRecurso { get; set; }
        public virtual string ClaveRecurso { get; set; }
        public virtual decimal Cantidad { get; set; }
        /// <summary>
        /// Parent component, kind of the warehouse state, grouping flag, unit and laboratory of the row.
        /// </summary>
        public virtual int PadreID { get; set; }
        public virtual TipoDeEstadoBodega Tipo { get; set; }
        /// <summary>
        /// EsPadre is set separately from PadreID; nothing here keeps the two consistent.
        /// </summary>
        public virtual bool EsPadre { get; set; }
        public virtual string ClaveUnidaddeMedida { get; set; }
        public virtual string NombreUnidadMedida { get; set; }
        public virtual int LaboratorioID { get; set; }
    }
}
