/*
 * Stores one consumption line of a contract task. It keeps string copies of the contract, task,
 * resource and supplier keys and names next to the linked entities. It also holds contracted,
 * used, cap and remaining quantities, with their costs and amounts.
 */
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Contratistas;

namespace Opus.Control.Domain.Consumos
{
    public class Consumo : EntidadDesglosable
    {
        #region Propiedades

        /// <summary>
        /// These strings sit beside the Contrato, Tarea, Recurso and Proveedor references below.
        /// Nothing in this class keeps the strings and the references in step.
        /// </summary>
        public virtual string ClaveContrato { get; set; }
        public virtual string ClaveTarea { get; set; }
        public virtual string ClaveRecurso { get; set; }
        public virtual string DescripcionRecurso { get; set; }
        public virtual string UnidadRecurso { get; set; }
        public virtual string ClaveProveedor { get; set; }
        public virtual string RazonSocialProveedor { get; set; }
        public virtual decimal Precio { get; set; }

        public virtual Contrato Contrato { get; set; }
        public virtual Tarea Tarea { get; set; }
        public virtual Recurso Recurso { get; set; }
        public virtual EquipoEnObra EquipoEnObra { get; set; }
        /// <summary>
        /// Each quantity and amount is set on its own. For example, Remanente is not computed here
        /// from CantidadContratada minus CantidadUtilizada.
        /// </summary>
        public virtual decimal CantidadContratada { get; set; }
        public virtual decimal CantidadUtilizada { get; set; }
        public virtual decimal CantidadTope { get; set; }
        public virtual decimal Remanente { get; set; }
        public virtual decimal CostoContratado { get; set; }
        public virtual decimal ImporteContratado { get; set; }
        public virtual decimal ImporteUtilizado { get; set; }
        public virtual Contratista Proveedor { get; set; }
        public virtual EstatusConsumo EstatusConsumo { get; set; }
        public virtual decimal CostoPorHora { get; set; }

        /// <summary>
        /// Get-only with no constructor here, so it keeps its default unless a derived type
        /// overrides it.
        /// </summary>
        public virtual EstatusConsumoEnTarea EstatusConsumoEnTarea { get; }

        #endregion
    }
}
