/*
 * Prices indirect costs by the annualized method: office totals are per-period amounts times the
 * periods in a year, while field totals use the node's own project periods. Groupers get no
 * amounts from this class; date and period changes cascade to their components, and personnel
 * dates go to the personal calculation service when one exists. Before each product the factors
 * are rounded, amounts to the cost decimals and periods to the budget-quantity decimals, and the
 * product is rounded to the cost decimals.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Indirectos;
using Opus.BusinessDomain.Propuesta;
using System;

namespace Opus.BusinessDomain.Services.Indirectos
{
	public class CalculoIndirectosAnualizadoService : CalculoIndirectosService
	{
		public CalculoIndirectosAnualizadoService(ConfiguracionCalculoIndirectos configuracionIndirectos, CalculosDecimalesInfo calculosDecimalesInfo) : base(configuracionIndirectos, calculosDecimalesInfo)
		{
		}

		#region Métodos

		/// <summary>
		/// Groupers are skipped because the base class sums their totals from their components. The
		/// office total ignores project length: 1000 per period with 12 periods per year gives
		/// 12000.
		/// </summary>
		public override void AsignarImportePeriodoOficina(Opus.BusinessDomain.Indirectos.Indirecto indirecto, decimal importePeriodo, decimal periodosPorAnhio)
		{
			if (indirecto is AgrupadorIndirectos)
			{
				return;
			}

			indirecto.ImportePeriodoOficina = importePeriodo;
			indirecto.TotalOficina = (importePeriodo.Precision(decimalesInfo.Costos) * periodosPorAnhio.Precision(decimalesInfo.CantidadesEnPresupuesto)).Precision(decimalesInfo.Costos);
		}

		public override void AsignarImportePeriodoCampo(Indirecto indirecto, decimal importePeriodo)
		{
			if (indirecto is AgrupadorIndirectos)
			{
				return;
			}

			indirecto.ImportePeriodoCampo = importePeriodo;
			// Relies on Periods already being set on the node; 1500 per period over 4 periods
			// gives 6000.
			indirecto.TotalCampo = (importePeriodo.Precision(decimalesInfo.Costos) * indirecto.Periodos.Precision(decimalesInfo.CantidadesEnPresupuesto)).Precision(decimalesInfo.Costos);
		}

		/// <summary>
		/// For a gasto only the field total follows the new periods; the annual office total is
		/// left as it was.
		/// </summary>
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
			else if (indirecto is PersonalIndirecto && CalculoPersonalService != null)
			{
				CalculoPersonalService.AsignarFechas((PersonalIndirecto)indirecto, fechaInicio, fechaTermino, periodos, duracion);
			}
			else if (indirecto is GastoIndirecto)
			{
				indirecto.Periodos = periodos;
				indirecto.FechaInicio = fechaInicio;
				indirecto.FechaTermino = fechaTermino;
				indirecto.Duracion = duracion;

				if (((GastoIndirecto)indirecto).Tipo == TipoDeAplicacion.Campo)
				{
					indirecto.TotalCampo = (indirecto.ImportePeriodoCampo.Precision(decimalesInfo.Costos) * periodos.Precision(decimalesInfo.CantidadesEnPresupuesto)).Precision(decimalesInfo.Costos);
				}
			}
		}

		/// <summary>
		/// Asignar el número de períodos, el número de períodos por año debe diferenciar el número de dias calendario del año
		/// </summary>
		/// <param name="indirecto"></param>
		/// <param name="periodos"></param>
		/// <param name="periodosPorAnhio"></param>
		/// <param name="diasPeriodo"></param>
		public override void AsignarNumeroPeriodos(Indirecto indirecto, decimal periodos, decimal periodosPorAnhio, decimal diasPeriodo)
		{
			// Checked before the grouper branch, so it applies at every level of the tree and
			// keeps the office division below from dividing by zero.
			if (periodosPorAnhio.Precision(decimalesInfo.CantidadesEnPresupuesto) <= decimal.Zero)
				throw new ArgumentException("El número de periodos por año no puede ser menor o igual a cero");

			if (indirecto is AgrupadorIndirectos)
			{
				indirecto.Periodos = decimal.Zero;

				foreach (Indirecto item in indirecto.GetEnumComponentes())
				{
					AsignarNumeroPeriodos(item, periodos, periodosPorAnhio, diasPeriodo);
				}
				return;
			}

			// Personnel nodes are left unchanged by this method.
			if (indirecto is PersonalIndirecto && CalculoPersonalService != null)
			{
			}
			else if (indirecto is GastoIndirecto && ((GastoIndirecto)indirecto).Tipo == TipoDeAplicacion.Campo)
			{
				// Zero or negative periods clear the field figures rather than divide by them.
				if (periodos.Precision(decimalesInfo.CantidadesEnPresupuesto) <= decimal.Zero)
				{
					indirecto.Periodos = decimal.Zero;
					indirecto.TotalCampo = decimal.Zero;
				}
				else
				{
					indirecto.Periodos = periodos;
					// The field total is kept and the per-period amount is derived from it: 6000
					// over 4 periods gives 1500.
					indirecto.ImportePeriodoCampo = indirecto.TotalCampo.Precision(decimalesInfo.Costos) / periodos.Precision(decimalesInfo.CantidadesEnPresupuesto);
				}

				// Likewise an annual office total of 12000 over 12 periods per year gives 1000 per
				// period.
				indirecto.ImportePeriodoOficina = indirecto.TotalOficina.Precision(decimalesInfo.Costos) / periodosPorAnhio.Precision(decimalesInfo.CantidadesEnPresupuesto);
			}
		}

		public override void AsignarPorcentajeParticipacion(Indirecto indirecto, decimal porcentajeParticipacion)
		{
			//en este caso no se hace nada, ya que el porcentaje de participación no se le asigna nunca al indirecto en el anualizado.
		}

		#region Recalcular

		/// <summary>
		/// The base class passes the periods per year taken from the configuration, so the office
		/// total stays annual while the field total follows the node's own periods.
		/// </summary>
		protected override void RecalculaGastoIndirecto(Indirecto indirecto, decimal periodosPorAnio)
		{
			indirecto.TotalOficina = (indirecto.ImportePeriodoOficina.Precision(decimalesInfo.Costos) * periodosPorAnio.Precision(decimalesInfo.CantidadesEnPresupuesto)).Precision(decimalesInfo.Costos);
			indirecto.TotalCampo = (indirecto.ImportePeriodoCampo.Precision(decimalesInfo.Costos) * indirecto.Periodos.Precision(decimalesInfo.CantidadesEnPresupuesto)).Precision(decimalesInfo.Costos);
		}

		#endregion

		#endregion
	}
}
