/*
 * Prices indirect costs by the percentage method: the office per-period amount is scaled by a
 * participation percentage, and both the office and field totals are multiplied by the node's
 * project periods. Groupers cascade dates, periods and percentages to their components, and
 * personnel nodes go to the personal calculation service. AsignarNumeroPeriodos works backwards
 * from stored totals to per-period amounts, while the other setters work forwards from per-period
 * amounts to totals, so the order of calls decides which figures survive.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Indirectos;
using Opus.BusinessDomain.Propuesta;
using System;

namespace Opus.BusinessDomain.Services.Indirectos
{
	public class CalculoIndirectosPorcentajeService : CalculoIndirectosService
	{
		public CalculoIndirectosPorcentajeService(ConfiguracionCalculoIndirectos configuracionIndirectos, CalculosDecimalesInfo calculosDecimalesInfo) : base(configuracionIndirectos, calculosDecimalesInfo)
		{
		}

		#region Métodos

		/// <summary>
		/// Example: 10000 per period at 25 percent gives a participation of 2500 per period, and
		/// with 6 periods the office total is 15000.
		/// </summary>
		public override void AsignarImportePeriodoOficina(Indirecto indirecto, decimal importePeriodo, decimal periodosPorAnhio)
		{
			if (indirecto is AgrupadorIndirectos)
			{
				return;
			}

			indirecto.ImportePeriodoOficina = importePeriodo;
			indirecto.ImporteParticipacionPeriodoOficina = importePeriodo * indirecto.PorcentajeParticipacion.Precision(decimalesInfo.Porcentajes) / 100;
			indirecto.TotalOficina = (indirecto.ImporteParticipacionPeriodoOficina.Precision(decimalesInfo.Costos) * indirecto.Periodos.Precision(2)).Precision(decimalesInfo.Porcentajes);
		}

		public override void AsignarImportePeriodoCampo(Indirecto indirecto, decimal importePeriodo)
		{
			if (indirecto is AgrupadorIndirectos)
			{
				return;
			}

			indirecto.ImportePeriodoCampo = importePeriodo;
			// Uses the Periods already stored on the node; 1500 per period over 6 periods gives
			// 9000.
			indirecto.TotalCampo = (importePeriodo.Precision(decimalesInfo.Costos) * indirecto.Periodos.Precision(2)).Precision(decimalesInfo.Costos);
		}

		public override void AsignarFechas(Indirecto indirecto, DateTime fechaInicio, DateTime fechaTermino, decimal periodos, int duracion)
		{
			if (indirecto is AgrupadorIndirectos)
			{
				indirecto.Periodos = periodos;
				indirecto.Duracion = duracion;
				indirecto.FechaInicio = fechaInicio;
				indirecto.FechaTermino = fechaTermino;

				foreach (Indirecto item in indirecto.GetEnumComponentes())
				{
					AsignarFechas(item, fechaInicio, fechaTermino, periodos, duracion);
				}
			}
			else if (indirecto is PersonalIndirecto)
			{
				CalculoPersonalService.AsignarFechas((PersonalIndirecto)indirecto, fechaInicio, fechaTermino, periodos, duracion);
			}
			else if (indirecto is GastoIndirecto)
			{
				indirecto.Periodos = periodos;
				indirecto.FechaInicio = fechaInicio;
				indirecto.FechaTermino = fechaTermino;
				indirecto.Duracion = duracion;

				// For field-type gastos both totals follow the new periods; the office total is
				// built from the participation amount, not the full office amount.
				if (((GastoIndirecto)indirecto).Tipo == TipoDeAplicacion.Campo)
				{
					indirecto.TotalOficina = (indirecto.ImporteParticipacionPeriodoOficina.Precision(decimalesInfo.Costos) * periodos.Precision(decimalesInfo.CantidadesEnPresupuesto)).Precision(decimalesInfo.Costos);
					indirecto.TotalCampo = (indirecto.ImportePeriodoCampo.Precision(decimalesInfo.Costos) * periodos.Precision(decimalesInfo.CantidadesEnPresupuesto)).Precision(decimalesInfo.Costos);
				}
			}
		}

		public override void AsignarNumeroPeriodos(Indirecto indirecto, decimal periodos, decimal periodosPorAnhio, decimal diasPeriodo)
		{
			if (indirecto is AgrupadorIndirectos)
			{
				indirecto.Periodos = decimal.Zero;

				foreach (Indirecto item in indirecto.GetEnumComponentes())
				{
					AsignarNumeroPeriodos(item, periodos, periodosPorAnhio, diasPeriodo);
				}
			}
			else if (indirecto is PersonalIndirecto && CalculoPersonalService != null)
			{
			}
			else if (indirecto is GastoIndirecto && ((GastoIndirecto)indirecto).Tipo == TipoDeAplicacion.Campo)
			{
				// Zero or negative periods clear Periods and both totals and return early, leaving
				// the per-period amounts as they were.
				if (periodos <= decimal.Zero)
				{
					indirecto.Periodos = decimal.Zero;
					indirecto.TotalOficina = decimal.Zero;
					indirecto.TotalCampo = decimal.Zero;
					return;
				}

				indirecto.Periodos = periodos;
				// A positive count that becomes zero after Precision skips the divisions, so
				// nothing is divided by zero.
				if (periodos.Precision(decimalesInfo.CantidadesEnPresupuesto) > decimal.Zero)
				{
					// Totals are kept and per-period amounts derived from them: an office total of
					// 15000 over 6 periods gives a participation of 2500 per period.
					indirecto.ImportePeriodoCampo = indirecto.TotalCampo.Precision(decimalesInfo.Costos) / periodos.Precision(decimalesInfo.CantidadesEnPresupuesto);
					indirecto.ImporteParticipacionPeriodoOficina = indirecto.TotalOficina.Precision(decimalesInfo.Costos) / periodos.Precision(decimalesInfo.CantidadesEnPresupuesto);
				}

				if (indirecto.PorcentajeParticipacion.Precision(decimalesInfo.Porcentajes) > decimal.Zero)
				{
					// Reverses the percentage: 2500 at 25 percent gives an office amount of 10000
					// per period.
					indirecto.ImportePeriodoOficina = indirecto.ImporteParticipacionPeriodoOficina.Precision(decimalesInfo.Costos) * 100 / indirecto.PorcentajeParticipacion.Precision(decimalesInfo.Porcentajes);
				}
				else
				{
					// Without a percentage the full office amount cannot be recovered, so the
					// participation figures are cleared and ImportePeriodoOficina keeps its
					// previous value.
					indirecto.ImporteParticipacionPeriodoOficina = decimal.Zero;
					indirecto.TotalOficina = decimal.Zero;
				}
			}
		}

		public override void AsignarPorcentajeParticipacion(Indirecto indirecto, decimal porcentajeParticipacion)
		{
			// Groupers hold a zero percentage themselves and push the new one to each component;
			// office-type gastos are not touched by this method.
			if (indirecto is AgrupadorIndirectos)
			{
				indirecto.PorcentajeParticipacion = decimal.Zero;

				foreach (Indirecto item in indirecto.GetEnumComponentes())
				{
					AsignarPorcentajeParticipacion(item, porcentajeParticipacion);
				}
			}
			else if (indirecto is PersonalIndirecto && CalculoPersonalService != null)
			{
				CalculoPersonalService.AsignarPorcentajeParticipacion((PersonalIndirecto)indirecto, porcentajeParticipacion);
			}
			else if (indirecto is GastoIndirecto && ((GastoIndirecto)indirecto).Tipo == TipoDeAplicacion.Campo)
			{
				// The office per-period amount stays fixed, and the participation and office total
				// are rebuilt from it using the periods already on the node.
				indirecto.PorcentajeParticipacion = porcentajeParticipacion;
				indirecto.ImporteParticipacionPeriodoOficina = indirecto.ImportePeriodoOficina.Precision(decimalesInfo.Costos) * porcentajeParticipacion.Precision(decimalesInfo.Porcentajes) / 100;
				indirecto.TotalOficina = (indirecto.ImporteParticipacionPeriodoOficina.Precision(decimalesInfo.Costos) * indirecto.Periodos.Precision(2)).Precision(decimalesInfo.Costos);
			}
		}

		#region Recalcular

		/// <summary>
		/// The participation is rebuilt first because TotalOficina is computed from it.
		/// </summary>
		protected override void RecalculaGastoIndirecto(Indirecto indirecto, decimal periodosPorAnio)
		{
			//el periodosPorAnio no se utiliza
			indirecto.ImporteParticipacionPeriodoOficina = indirecto.ImportePeriodoOficina * indirecto.PorcentajeParticipacion.Precision(decimalesInfo.Porcentajes) / 100;
			indirecto.TotalOficina = (indirecto.ImporteParticipacionPeriodoOficina.Precision(decimalesInfo.Costos) * indirecto.Periodos.Precision(2)).Precision(decimalesInfo.Costos);
			indirecto.TotalCampo = (indirecto.ImportePeriodoCampo.Precision(decimalesInfo.Costos) * indirecto.Periodos.Precision(2)).Precision(decimalesInfo.Costos);
		}

		#endregion

		#endregion
	}
}
