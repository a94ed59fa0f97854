/*
 * Contract summary that derives money figures from stored amounts. Monto nets additive and
 * deductive amounts against the contracted amount, and TotalContrato then adds tax and freight and
 * subtracts the discount. MontoPendiente is that total minus MontoPagado, and EstatusPago picks a
 * payment state from it and a confirmed-payments flag. The totals use only the amount fields,
 * never the percentage fields.
 */
using System;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
	public class VistaContrato : Entity
	{
		public virtual TipoContrato TipoContrato { get; set; }
		public virtual DateTime Fecha { get; set; }
		public virtual DateTime FechaInicio { get; set; }
		public virtual DateTime FechaFin { get; set; }
		public virtual DateTime FechaInicioOriginal { get; set; }
		public virtual DateTime FechaFinOriginal { get; set; }
		public virtual decimal Duracion { get; set; }
		public virtual string NombreContratista { get; set; }
		public virtual string RazonSocialContratista { get; set; }
		public virtual EstatusAvanceContrato Estatus { get; set; }
		public virtual bool TieneEstimaciones { get; set; }
		public virtual string ClasificacionNombre { get; set; }
		public virtual decimal ImporteContratado { get; set; }
		public virtual decimal ImporteAditivas { get; set; }
		public virtual decimal ImporteDeductivas { get; set; }

		/// <summary>
		/// For example, 1000 contracted, 200 additive and 50 deductive give 1150.
		/// </summary>
		public virtual decimal Monto { get { return ImporteContratado + ImporteAditivas - ImporteDeductivas; } }

		public virtual decimal PorcentajeAmortizacion { get; set; }
		public virtual decimal MontoAnticipo { get; set; }
		public virtual TipoRequisicionDelContrato TipoRequisicionDelContrato { get; set; }

		public virtual decimal DescuentoPorcentaje { get; set; }
		public virtual decimal DescuentoMonto { get; set; }
		public virtual decimal ImpuestoPorcentaje { get; set; }
		public virtual decimal ImpuestoMonto { get; set; }
		public virtual decimal FletePorcentaje { get; set; }
		public virtual decimal FleteMonto { get; set; }

		/// <summary>
		/// For example, Monto 1150 plus tax 184 plus freight 20, minus discount 54, gives 1300.
		/// </summary>
		public virtual decimal TotalContrato { get { return Monto + ImpuestoMonto + FleteMonto - DescuentoMonto; } }


		decimal montoPagado;
		public virtual decimal MontoPagado
		{
			get { return montoPagado; }
			// The protected setter means only this class or a subclass can assign the paid amount.
			protected set { montoPagado = value; }
		}
		public virtual decimal MontoPendiente { get { return TotalContrato - MontoPagado; } }

		bool tienePagosConfirmados;
		public virtual EstatusPago EstatusPago {
			get
			{
				// Without confirmed payments the status is Pendiente whatever the amounts are.
				if (!tienePagosConfirmados)
					return EstatusPago.Pendiente;
				// With a total of 1300, paying 1000 leaves 300 and gives ParcialmentePagado.
				// Paying 1300 leaves 0 and gives Pagado, and so does overpaying.
				if (MontoPendiente > 0)
					return EstatusPago.ParcialmentePagado;
				return EstatusPago.Pagado;
			}
		}
	}
}
