/*
 * Holds one estimate of contract work: its period dates, tax and deduction percentages, a running
 * total, and the figures derived from them. Setters store a value only when it differs, then raise
 * PropertyChanged for that property and for every computed property that reads it, so bound views
 * can refresh. Computed amounts are read on demand from Total and the percentages, and "Acumulado"
 * figures add this estimate to carried-over "Anterior" values. Changing the period type or either
 * date snaps both dates to the period that contains the date. Assigning an Escalatoria stores its
 * factor and the scaled amounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.CalendarioDeTrabajo;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Estimaciones
{
	/// <summary>
	/// Implements INotifyPropertyChanged through OnPropertyChanged. The event args come from
	/// PropertyChangedEventArgsCache, so each notification reuses a shared instance and does not
	/// allocate a new one.
	/// </summary>
	public class Estimacion : Aduable, IDomainObject, INotifyPropertyChanged
	{
		private int oid;
		private int numero;
		private TipoDeEstimacion tipo;
		private TipoDePeriodoEstimacion tipoDePeriodo;
		private string clave;
		private DateTime fechaDeCaptura;
		private DateTime fechaInicial;
		private DateTime fechaFinal;
		private decimal porcentajeImpuesto;
		private decimal total;
		private decimal totalAcumuladoAnterior;
		private decimal totalConImpuestoAcumuladoAnterior;
		private decimal porcentajeAmortizacionAnticipo;
		private decimal amortizacionAnticipoAcumuladaAnterior;
		private decimal amortizacionAnticipoAcumuladaAnteriorConImpuesto;
		private decimal retencionAcumuladaFondoGarantiaAnterior;
		private decimal porcentajeRetencionFondoGarantia;
		private decimal porcentajeDeduccionAdicional1;
		private decimal porcentajeDeduccionAdicional2;
		private decimal porcentajeDeduccionAdicional3;
		private Escalatoria escalatoria;
		/// <summary>
		/// These three nullable values stay null until a non-null Escalatoria is assigned. They are
		/// set only through EstablecerValoresEscalatoria.
		/// </summary>
		private decimal? factor;
		private decimal? importeEscalado;
		private decimal? importeEscalatoria;
		/// <summary>
		/// Backing list for Volumenes. It may be null until the getter first runs, and the getter
		/// then creates it.
		/// </summary>
		private IList<VolumenEstimacion> volumenes;

		/// <summary>
		/// Cached rounding settings, filled on the first read of DecInfo.
		/// </summary>
		private CalculosDecimalesInfo calculoDecimalesInfo;

		public Estimacion()
		{
		}

		/// <summary>
		/// Fills in the new estimate's defaults and copies its percentages from the contract by
		/// calling InicializarEstimacion.
		/// </summary>
		public Estimacion(int numero, Contrato contrato)
			: this()
		{
			InicializarEstimacion(numero, contrato);
		}

		public virtual int Oid
		{
			get => oid;

			set
			{
				if (oid == value)
					return;
				oid = value; 
				OnPropertyChanged(PropertyChangedEventArgsCache.Oid);
			}
		}

		public virtual int Numero
		{
			get => numero;

			set
			{
				if (numero == value)
					return;
				numero = value; 
				OnPropertyChanged(PropertyChangedEventArgsCache.Numero);
			}
		}

		public virtual TipoDeEstimacion Tipo
		{
			get => tipo;

			set
			{
				if (tipo == value)
					return;
				tipo = value; 
				OnPropertyChanged(PropertyChangedEventArgsCache.Tipo);
			}
		}

		public virtual TipoDePeriodoEstimacion TipoDePeriodo
		{
			get => tipoDePeriodo;

			set
			{
				if (tipoDePeriodo == value)
					return;
				tipoDePeriodo = value; 
				OnPropertyChanged(PropertyChangedEventArgsCache.TipoDePeriodo);
				// Re-snaps the existing start date to the new period type. For example, switching
				// to Mensual with a start date of the 14th moves the start to the first of that
				// month and the end to the month's last day.
				ProcesaFechasPeriodoEstimacion(fechaInicial);
			}
		}

		public virtual string Clave
		{
			get => clave;

			set
			{
				if (string.Equals(clave, value, StringComparison.Ordinal))
					return;
				clave = value; 
				OnPropertyChanged(PropertyChangedEventArgsCache.Clave);
			}
		}

		[DisplayName("FechaDeEstimacion")]
		public virtual DateTime FechaDeCaptura
		{
			get => fechaDeCaptura;

			set
			{
				if (DateTime.Equals(fechaDeCaptura, value))
					return;
				fechaDeCaptura = value; 
				OnPropertyChanged(PropertyChangedEventArgsCache.FechaDeCaptura);
			}
		}

		public virtual DateTime FechaInicial
		{
			get => fechaInicial;

			set
			{
				if (DateTime.Equals(fechaInicial, value))
					return;
				fechaInicial = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.FechaInicial);
				// Snapping writes the fields directly rather than these setters, so the setter
				// does not run again. Setting a start date can also move FechaFinal.
				ProcesaFechasPeriodoEstimacion(fechaInicial);
			}
		}

		public virtual DateTime FechaFinal
		{
			get => fechaFinal;

			set
			{
				if (DateTime.Equals(fechaFinal, value))
					return;
				fechaFinal = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.FechaFinal);
				// Snaps from the new end date. Under Diario this also moves FechaInicial to the
				// same day, and under Semanal, Quincenal or Mensual the start is recalculated from
				// the end date's period.
				ProcesaFechasPeriodoEstimacion(fechaFinal);
			}
		}

		public virtual decimal PorcentajeImpuesto
		{
			get => porcentajeImpuesto;

			set
			{
				if (Decimal.Equals(porcentajeImpuesto, value))
					return;
				porcentajeImpuesto = value; 
				// The tax rate feeds TotalImpuesto and, through AmortizacionAnticipoImpuesto, the
				// advance amortization. Every property built from either of them is notified here.
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalConImpuestoAcumulado);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalNeto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumuladaConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalDeducciones);
				OnPropertyChanged(PropertyChangedEventArgsCache.PorcentajeImpuesto);
			}
		}

		public virtual decimal Total
		{
			get => total;

			set
			{
				if (Decimal.Equals(total, value))
					return;
				total = value; 
				// Total feeds every percentage-based amount, so all of them are notified. The
				// escalation values are not recomputed here; they change only when Escalatoria is
				// assigned.
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalConImpuestoAcumulado);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalNeto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalAcumulado);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipo);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumuladaConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalDeducciones);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumulada);
				OnPropertyChanged(PropertyChangedEventArgsCache.RetencionFondoGarantia);
				OnPropertyChanged(PropertyChangedEventArgsCache.RetencionAcumuladaFondoGarantia);
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteDeduccionAdicional1);
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteDeduccionAdicional2);
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteDeduccionAdicional3);
				OnPropertyChanged(PropertyChangedEventArgsCache.Total);
			}
		}

		/// <summary>
		/// Percentage of Total, rounded with the Costos precision. For example, Total 1000 at 16
		/// gives 160.
		/// </summary>
		public virtual decimal TotalImpuesto => (Total * PorcentajeImpuesto / 100).Precision(DecInfo.Costos);

		public virtual decimal TotalConImpuesto => Total + TotalImpuesto;

		public virtual decimal TotalAcumuladoAnterior
		{
			get => totalAcumuladoAnterior;

			// Carried-over values have protected setters, so outside code can read them but only
			// this class or subclasses can set them.
			protected set
			{
				if (Decimal.Equals(totalAcumuladoAnterior, value))
					return;
				totalAcumuladoAnterior = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalAcumulado);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalAcumuladoAnterior);
			}
		}

		/// <summary>
		/// Running total up to and including this estimate, for example 5000 carried over plus 1000
		/// now gives 6000.
		/// </summary>
		public virtual decimal TotalAcumulado => TotalAcumuladoAnterior + Total;

		public virtual decimal TotalConImpuestoAcumuladoAnterior
		{
			get => totalConImpuestoAcumuladoAnterior;

			protected set
			{
				if (Decimal.Equals(totalConImpuestoAcumuladoAnterior, value))
					return;
				totalConImpuestoAcumuladoAnterior = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalConImpuestoAcumulado);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalConImpuestoAcumuladoAnterior);
			}
		}

		public virtual decimal TotalConImpuestoAcumulado => TotalConImpuestoAcumuladoAnterior + TotalConImpuesto;

		public virtual decimal PorcentajeAmortizacionAnticipo
		{
			get => porcentajeAmortizacionAnticipo;

			set
			{
				if (Decimal.Equals(porcentajeAmortizacionAnticipo, value))
					return;
				porcentajeAmortizacionAnticipo = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipo);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumuladaConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalDeducciones);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalNeto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumulada);
				OnPropertyChanged(PropertyChangedEventArgsCache.PorcentajeAmortizacionAnticipo);
			}
		}

		/// <summary>
		/// Share of Total that repays the contract advance, rounded like the tax. For example, 30
		/// percent of 1000 gives 300.
		/// </summary>
		public virtual decimal AmortizacionAnticipo => (Total * PorcentajeAmortizacionAnticipo / 100).Precision(DecInfo.Costos);

		/// <summary>
		/// Tax charged on the amortized advance only, for example 16 percent of 300 gives 48.
		/// </summary>
		public virtual decimal AmortizacionAnticipoImpuesto => (AmortizacionAnticipo * PorcentajeImpuesto / 100).Precision(DecInfo.Costos);

		public virtual decimal AmortizacionAnticipoConImpuesto => AmortizacionAnticipo + AmortizacionAnticipoImpuesto;

		public virtual decimal AmortizacionAnticipoAcumuladaAnterior
		{
			get => amortizacionAnticipoAcumuladaAnterior;

			protected set
			{
				if (Decimal.Equals(amortizacionAnticipoAcumuladaAnterior, value))
					return;
				amortizacionAnticipoAcumuladaAnterior = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumulada);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumuladaAnterior);
			}
		}

		/// <summary>
		/// Pre-tax accumulated amortization. It does not use
		/// AmortizacionAnticipoAcumuladaAnteriorConImpuesto, which is tracked separately.
		/// </summary>
		public virtual decimal AmortizacionAnticipoAcumulada => AmortizacionAnticipoAcumuladaAnterior + AmortizacionAnticipo;

		public virtual decimal AmortizacionAnticipoAcumuladaAnteriorConImpuesto
		{
			get => amortizacionAnticipoAcumuladaAnteriorConImpuesto;

			protected set
			{
				if (Decimal.Equals(amortizacionAnticipoAcumuladaAnteriorConImpuesto, value))
					return;
				amortizacionAnticipoAcumuladaAnteriorConImpuesto = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumuladaConImpuesto);
				OnPropertyChanged(PropertyChangedEventArgsCache.AmortizacionAnticipoAcumuladaAnteriorConImpuesto);
			}
		}

		public virtual decimal AmortizacionAnticipoAcumuladaConImpuesto => AmortizacionAnticipoAcumuladaAnteriorConImpuesto + AmortizacionAnticipoConImpuesto;

		public virtual decimal RetencionAcumuladaFondoGarantiaAnterior
		{
			get => retencionAcumuladaFondoGarantiaAnterior;

			protected set
			{
				if (Decimal.Equals(retencionAcumuladaFondoGarantiaAnterior, value))
					return;
				retencionAcumuladaFondoGarantiaAnterior = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.RetencionAcumuladaFondoGarantia);
				OnPropertyChanged(PropertyChangedEventArgsCache.RetencionAcumuladaFondoGarantiaAnterior);
			}
		}

		public virtual decimal PorcentajeRetencionFondoGarantia
		{
			get => porcentajeRetencionFondoGarantia;

			set
			{
				if (Decimal.Equals(porcentajeRetencionFondoGarantia, value))
					return;
				porcentajeRetencionFondoGarantia = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.RetencionFondoGarantia);
				OnPropertyChanged(PropertyChangedEventArgsCache.RetencionAcumuladaFondoGarantia);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalDeducciones);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalNeto);
				OnPropertyChanged(PropertyChangedEventArgsCache.PorcentajeRetencionFondoGarantia);
			}
		}

		/// <summary>
		/// Guarantee-fund retention taken from the pre-tax Total, for example 5 percent of 1000
		/// gives 50.
		/// </summary>
		public virtual decimal RetencionFondoGarantia => (Total * PorcentajeRetencionFondoGarantia / 100).Precision(DecInfo.Costos);

		public virtual decimal RetencionAcumuladaFondoGarantia => RetencionAcumuladaFondoGarantiaAnterior + RetencionFondoGarantia;

		public virtual decimal PorcentajeDeduccionAdicional1
		{
			get => porcentajeDeduccionAdicional1;

			set
			{
				if (Decimal.Equals(porcentajeDeduccionAdicional1, value))
					return;
				porcentajeDeduccionAdicional1 = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteDeduccionAdicional1);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalDeducciones);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalNeto);
				OnPropertyChanged(PropertyChangedEventArgsCache.PorcentajeDeduccionAdicional1);
			}
		}

		/// <summary>
		/// The three additional deductions use the same pattern: a percentage of the pre-tax Total,
		/// rounded with the Costos precision.
		/// </summary>
		public virtual decimal ImporteDeduccionAdicional1 => (Total * PorcentajeDeduccionAdicional1 / 100).Precision(DecInfo.Costos);

		public virtual decimal PorcentajeDeduccionAdicional2
		{
			get => porcentajeDeduccionAdicional2;

			set
			{
				if (Decimal.Equals(porcentajeDeduccionAdicional2, value))
					return;
				porcentajeDeduccionAdicional2 = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteDeduccionAdicional2);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalDeducciones);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalNeto);
				OnPropertyChanged(PropertyChangedEventArgsCache.PorcentajeDeduccionAdicional2);
			}
		}

		public virtual decimal ImporteDeduccionAdicional2 => (Total * PorcentajeDeduccionAdicional2 / 100).Precision(DecInfo.Costos);

		public virtual decimal PorcentajeDeduccionAdicional3
		{
			get => porcentajeDeduccionAdicional3;

			set
			{
				if (Decimal.Equals(porcentajeDeduccionAdicional3, value))
					return;
				porcentajeDeduccionAdicional3 = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteDeduccionAdicional3);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalDeducciones);
				OnPropertyChanged(PropertyChangedEventArgsCache.TotalNeto);
				OnPropertyChanged(PropertyChangedEventArgsCache.PorcentajeDeduccionAdicional3);
			}
		}

		public virtual decimal ImporteDeduccionAdicional3 => (Total * PorcentajeDeduccionAdicional3 / 100).Precision(DecInfo.Costos);

		/// <summary>
		/// Only the advance amortization enters with its tax. Retention and the three additional
		/// deductions enter at their pre-tax amounts. With Total 1000, tax 16, advance 30 and
		/// retention 5, this is 348 + 50 = 398.
		/// </summary>
		public virtual decimal TotalDeducciones => AmortizacionAnticipoConImpuesto + RetencionFondoGarantia + ImporteDeduccionAdicional1 + ImporteDeduccionAdicional2 + ImporteDeduccionAdicional3;

		/// <summary>
		/// Subtracts the same five terms that make up TotalDeducciones from TotalConImpuesto. In
		/// the example above that is 1160 - 398 = 762.
		/// </summary>
		public virtual decimal TotalNeto => TotalConImpuesto - AmortizacionAnticipoConImpuesto - RetencionFondoGarantia - ImporteDeduccionAdicional1 - ImporteDeduccionAdicional2 - ImporteDeduccionAdicional3;

		[Reportable(false)]
		public virtual Escalatoria Escalatoria
		{
			get => escalatoria;

			set
			{
				if (Equals(escalatoria, value))
					return;
				escalatoria = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.Escalatoria);
				// Assigning null only clears the reference. Factor, ImporteEscalado and
				// ImporteEscalatoria keep their last values.
				if (escalatoria != null)
					EstablecerValoresEscalatoria(escalatoria.Factor);
			}
		}

		/// <summary>
		/// Uses Total at the moment of the call, rounding to two decimals rather than to the Costos
		/// precision. For example, factor 1.05 and Total 1000 give a scaled amount of 1050.00 and
		/// an escalation amount of 50.00.
		/// </summary>
		private void EstablecerValoresEscalatoria(decimal factorEscalatoria)
		{
			Factor = factorEscalatoria;
			// Factor.Value cannot fail here because Factor was just set from a non-nullable
			// decimal.
			ImporteEscalado = (Factor.Value * Total).Precision(2);
			ImporteEscalatoria = (ImporteEscalado.Value - Total).Precision(2);
		}

		[DisplayName("FactorDeAjuste")]
		public virtual decimal? Factor
		{
			get => factor;

			protected set
			{
				if (Nullable.Equals(factor, value))
					return;
				factor = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.Factor);
			}
		}

		[DisplayName("ImporteDeAjuste")]
		public virtual decimal? ImporteEscalado
		{
			get => importeEscalado;

			protected set
			{
				if (Nullable.Equals(importeEscalado, value))
					return;
				importeEscalado = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteEscalado);
			}
		}

		[DisplayName("ImporteACobrarPorAjuste")]
		public virtual decimal? ImporteEscalatoria
		{
			get => importeEscalatoria;

			protected set
			{
				if (Nullable.Equals(importeEscalatoria, value))
					return;
				importeEscalatoria = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.ImporteEscalatoria);
			}
		}

		[Reportable(false)]
		public virtual IList<VolumenEstimacion> Volumenes
		{
			// Lazily creates an empty list, so callers always get a list to search or add to, even
			// on a new or freshly loaded estimate.
			get => volumenes ?? (volumenes = new List<VolumenEstimacion>());

			set
			{
				// Compares by reference, so assigning the same list instance again raises no
				// notification.
				if (Equals(volumenes, value))
					return;
				volumenes = value;
				OnPropertyChanged(PropertyChangedEventArgsCache.Volumenes);
			}
		}

		/// <summary>
		/// Returns the volume row for a budget line, matching by the line's Oid rather than by
		/// reference. If no row matches, it creates one linked to both the line and this estimate,
		/// appends it, and returns it. Repeated calls for the same line therefore return that same
		/// row. If more than one row shares an Oid, the first one in list order wins.
		/// </summary>
		public virtual VolumenEstimacion ObtenerVolumen(RenglonDePresupuesto renglonDePresupuesto)
		{
			var volumen = Volumenes.FirstOrDefault(renglonPresupuesto_ => renglonPresupuesto_.RenglonDePresupuesto.Oid == renglonDePresupuesto.Oid);

			if (volumen is null)
			{
				volumen = new VolumenEstimacion {RenglonDePresupuesto = renglonDePresupuesto, Estimacion = this};
				Volumenes.Add(volumen);
			}

			return volumen;
		}

		private void ProcesaFechasPeriodoEstimacion(DateTime fecha)
		{
			switch (TipoDePeriodo)
			{
				// Personalizado leaves both dates as they were. The notifications below still
				// fire.
				case TipoDePeriodoEstimacion.Personalizado: break;
				case TipoDePeriodoEstimacion.Diario:
					// Under Diario both dates collapse to the given day, whichever of the two
					// dates was set.
					fechaFinal = fechaInicial = fecha;
					break;
				case TipoDePeriodoEstimacion.Semanal:
					// Week bounds come from DateDayUtility, with DayOfWeek.Monday passed as the
					// day argument.
					fechaInicial = DateDayUtility.FirstDayOfWeek(fecha, DayOfWeek.Monday);
					fechaFinal = DateDayUtility.LastDayOfWeek(fecha, DayOfWeek.Monday);
					break;
				case TipoDePeriodoEstimacion.Quincenal:
					// Half-month bounds come from DateDayUtility, computed for the half of the
					// month that contains the date.
					fechaInicial = DateDayUtility.FirstDayOfHalfMonth(fecha);
					fechaFinal = DateDayUtility.LastDayOfHalfMonth(fecha);
					break;
				case TipoDePeriodoEstimacion.Mensual:
					fechaInicial = DateDayUtility.FirstDayOfMonth(fecha);
					fechaFinal = DateDayUtility.LastDayOfMonth(fecha);
					break;
			}
			// Both dates are notified because this method writes the fields directly and skips
			// their setters' own notifications.
			OnPropertyChanged(PropertyChangedEventArgsCache.FechaInicial);
			OnPropertyChanged(PropertyChangedEventArgsCache.FechaFinal);
		}

		/// <summary>
		/// The order matters. The dates are set while TipoDePeriodo still holds its prior value,
		/// and setting Mensual afterwards snaps them to today's month. Percentages are copied from
		/// the contract and its proposal's calculation settings, so contrato, its Propuesta and
		/// ConfiguracionDeCalculos must be non-null.
		/// </summary>
		private void InicializarEstimacion(int numero, Contrato contrato)
		{
			Numero = numero;
			FechaInicial = DateTime.Today;
			FechaFinal = DateTime.Today;
			FechaDeCaptura = DateTime.Today;
			Tipo = TipoDeEstimacion.Ordinaria;
			TipoDePeriodo = TipoDePeriodoEstimacion.Mensual;
			// Total is already zero on a new instance, so the equality check makes this a no-op.
			// The same applies to the carried-over values below.
			Total = Decimal.Zero;
			AmortizacionAnticipoAcumuladaAnterior = Decimal.Zero;
			AmortizacionAnticipoAcumuladaAnteriorConImpuesto = Decimal.Zero;
			RetencionAcumuladaFondoGarantiaAnterior = Decimal.Zero;
			PorcentajeAmortizacionAnticipo = contrato.PorcentajeAnticipo;
			PorcentajeRetencionFondoGarantia = contrato.PorcentajeFondoGarantia;
			PorcentajeImpuesto = contrato.Propuesta.ConfiguracionDeCalculos.PorcentajeImpuesto;
			PorcentajeDeduccionAdicional1 = contrato.DeduccionAdicionalPorcentaje1;
			PorcentajeDeduccionAdicional2 = contrato.DeduccionAdicionalPorcentaje2;
			PorcentajeDeduccionAdicional3 = contrato.DeduccionAdicionalPorcentaje3;
		}

		public virtual event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fetches the decimal settings from DecimalesInfoSingleton on first use and reuses them
		/// for later roundings on this instance.
		/// </summary>
		protected CalculosDecimalesInfo DecInfo => calculoDecimalesInfo ?? (calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty));

		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			// The null-conditional call means that with no subscribers, for example during
			// construction, notifications are simply skipped.
			PropertyChanged?.Invoke(this, eventArgs);
		}
	}
}
