/*
 * Describes a work order issued to a contractor under a contract, optionally tied to a change
 * order. It holds its date range, requisition total and flag, state and type, and whether an
 * estimate was generated. The contractor name and the contract key and description are read
 * through the linked entities rather than stored. Because the class derives from
 * EntidadDesglosable, it can act as the parent that component lines point back to.
 */
using System;
using JalreRex;
using JalreRex.Domain;
using JalreRex.Domain.Validator;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.DesgloseGenerador;
using Opus.Control.Domain.PlaneacionRecursos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;


namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    /// <summary>
    /// Representa una orden de trabajo para un contratista.
    /// </summary>
    public class OrdenDeTrabajo : EntidadDesglosable
    {
        public virtual Contratista Contratista { get; set; }
        public virtual Contrato Contrato { get; set; }
        public virtual OrdenDeCambio OrdenDeCambio { get; set; }
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaFin { get; set; }
        public virtual DateTime FechaActual { get; set; }
        public virtual Decimal TotalRequisicion { get; set; }
        /// <summary>
        /// Plain flag kept next to TotalRequisicion; nothing shown here changes it from the total.
        /// </summary>
        public virtual Boolean Requisitar { get; set; }
        public virtual EstadoOrdenDeTrabajo Estado { get; set; }
        public virtual TipoOrdenDeTrabajo TipoOrdenDeTrabajo { get; set; }
        /// <summary>
        /// These three getters dereference Contratista and Contrato, so reading them before those
        /// links are loaded throws NullReferenceException.
        /// </summary>
        public virtual String NombreContratista { get { return Contratista.Nombre; } }
        public virtual String ClaveContrato { get { return Contrato.Clave; } }
        public virtual String DescripcionContrato { get { return Contrato.Descripcion; } }
        public virtual bool GeneroEstimacion { get; set; }
    }
}
