/*
 * Holds a contract summary for display. It covers dates, contractor names, amendment amounts,
 * advance, discount, tax and freight figures, and payment status.
 */
using System;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
    public class VistaContrato : Entity
    {
        #region Propiedades

        public virtual TipoContrato TipoContrato { get; set; }
        public virtual DateTime Fecha { get; set; }
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaFin { get; set; }
        /// <summary>
        /// The original start and end dates are kept in separate fields, so changing FechaInicio or
        /// FechaFin leaves them as they were.
        /// </summary>
        public virtual DateTime FechaInicioOriginal { get; set; }
        public virtual DateTime FechaFinOriginal { get; set; }
        public virtual decimal Duracion { get; set; }
        public virtual string NombreContratista { get; set; }
        public virtual string RazonSocialContratista { get; set; }
        public virtual EstatusAvanceContrato Estatus { get; set; }
        /// <summary>
        /// Defaults to true for every new instance until it is set otherwise.
        /// </summary>
        public virtual bool TieneEstimaciones { get; set; } = true;
        public virtual string ClasificacionNombre { get; set; }
        public virtual decimal ImporteContratado { get; set; }
        public virtual decimal ImporteAditivas { get; set; }
        public virtual decimal ImporteDeductivas { get; set; }
        /// <summary>
        /// Has no setter and this class has no constructor, so it stays zero unless a derived type
        /// overrides it.
        /// </summary>
        public virtual decimal Monto { get; }
        public virtual decimal PorcentajeAmortizacion { get; set; }
        public virtual decimal MontoAnticipo { get; set; }
        public virtual TipoRequisicionDelContrato TipoRequisicionDelContrato { get; set; }
        /// <summary>
        /// Each percentage and its matching amount are stored separately, and neither is derived
        /// from the other here.
        /// </summary>
        public virtual decimal DescuentoPorcentaje { get; set; }
        public virtual decimal DescuentoMonto { get; set; }
        public virtual decimal ImpuestoPorcentaje { get; set; }
        public virtual decimal ImpuestoMonto { get; set; }
        public virtual decimal FletePorcentaje { get; set; }
        public virtual decimal FleteMonto { get; set; }
        public virtual decimal TotalContrato { get; }
        /// <summary>
        /// The protected setter limits writes to this class and its derived types.
        /// </summary>
        public virtual decimal MontoPagado { get; protected set; }
        /// <summary>
        /// Like Monto, this value and the two below are get-only with no constructor here.
        /// </summary>
        public virtual decimal MontoPendiente { get; }
        public virtual EstatusPago EstatusPago { get; }

        #endregion
    }
}
