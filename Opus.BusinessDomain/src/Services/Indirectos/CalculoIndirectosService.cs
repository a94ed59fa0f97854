/*
 * Holds what both indirect-cost methods share: the rounding settings, the periods per year derived
 * once from the configured period type, and a personal calculation service chosen from the
 * configuration. Subclasses implement the setters that change one node or cascade down a grouper,
 * while CalcularTotalesIndirectos walks the tree, recomputes leaves through the subclass or the
 * personal service, and sums the results upward into every grouper.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Indirectos;
using Opus.BusinessDomain.Propuesta;
using System;

namespace Opus.BusinessDomain.Services.Indirectos
{
	/// <summary>
	/// Calcula el número de períodos y costos de oficina y costos de campo
	/// </summary>
	/// <remarks>
	/// Se tienen dos formas de calcular los indirectos: anualizado o porcentual.
	/// -Anulizado: los gastos indirectos se calculan anualmente, ver CalculoIndirectosAnualizadoService.
	/// -Porcentual: los gastos indirectos anuales se multiplican por un porcentaje de participación ver, CalculoIndirectosPorcentajeService.
	/// </remarks>
	public abstract class CalculoIndirectosService
	{
		/// <summary>
		/// Períodos por año
		/// </summary>
		private decimal periodosPorAnio;

		/// <summary>
		/// Decimals used to round costs, budget quantities and percentages; shared with subclasses
		/// and passed to the personal services.
		/// </summary>
		protected CalculosDecimalesInfo decimalesInfo;

		private CalculoPersonalIndirectosService calculoPersonalService;

		public CalculoIndirectosService(ConfiguracionCalculoIndirectos configuracionIndirectos, CalculosDecimalesInfo calculosDecimalesInfo)
		{
			this.decimalesInfo = calculosDecimalesInfo;
			this.configuracionIndirectos = configuracionIndirectos;
			// Must come after decimalesInfo is assigned, because the personal services are built
			// with it.
			this.CalculoPersonalService = this.ObtenerCalculoPersonalService(configuracionIndirectos);

			// Fixed for the life of the service: 12 for monthly, 24 for quincenal, 52 for weekly,
			// 365 for daily and zero for any other period type.
			this.periodosPorAnio = new CalculoIndirectosUtils().ObtenerPeriodosPorAnhio(configuracionIndirectos.TipoDePeriodo);
		}

		#region Propiedades

		/// <summary>
		/// Null when the office-central calculation type is neither anualizado nor porcentaje.
		/// </summary>
		public CalculoPersonalIndirectosService CalculoPersonalService
		{
			get { return calculoPersonalService; }
			private set { calculoPersonalService = value; }
		}

		public ConfiguracionCalculoIndirectos configuracionIndirectos;

		#endregion

		#region Métodos

		public abstract void AsignarImportePeriodoOficina(Indirecto indirecto, decimal importePeriodo, decimal periodosPorAnhio);

		public abstract void AsignarImportePeriodoCampo(Indirecto indirecto, decimal importePeriodo);

		public abstract void AsignarFechas(Indirecto indirecto, DateTime fechaInicio, DateTime fechaTermino, decimal periodos, int duracion);

		public abstract void AsignarNumeroPeriodos(Indirecto indirecto, decimal periodos, decimal periodosPorAnhio, decimal diasPeriodo);

		public abstract void AsignarPorcentajeParticipacion(Indirecto indirecto, decimal porcentajeParticipacion);

		#region Recalcular

		/// <summary>
		/// Calcula los totales de oficina y campo
		/// </summary>
		/// <param name="indirecto"></param>
		public void CalcularTotalesIndirectos(Indirecto indirecto, Opus.BusinessDomain.Propuesta.TipoDeAplicacionImportePersonal tipoDeAplicacion)
		{
			if (indirecto == null)
			{
				return;
			}

			CalculaTotalesIndirecto(indirecto, tipoDeAplicacion);
		}

		/// <summary>
		/// Totals are reset before summing, so repeated calls do not accumulate. Nested groupers
		/// are recomputed before being added; components with office totals of 12000 and 3000 leave
		/// 15000 on the grouper.
		/// </summary>
		private void CalculaTotalesIndirecto(Indirecto agrupadorIndirectos, TipoDeAplicacionImportePersonal tipoDeAplicacion)
		{
			agrupadorIndirectos.TotalOficina = 0.0M;
			agrupadorIndirectos.TotalCampo = 0.0M;

			foreach (Indirecto indirecto in agrupadorIndirectos.GetEnumComponentes())
			{
				if (indirecto is AgrupadorIndirectos)
				{
					CalculaTotalesIndirecto(indirecto, tipoDeAplicacion);
				}
				else if (tipoDeAplicacion != TipoDeAplicacionImportePersonal.TabularEnAmbos
					|| !(indirecto is GastoIndirecto) || ((GastoIndirecto)indirecto).Tipo == TipoDeAplicacion.Campo)
				{
					// Reached for every leaf except gastos that are not field-type under
					// TabularEnAmbos, whose stored totals are summed unchanged.
					if (indirecto is GastoIndirecto)
					{
						RecalculaGastoIndirecto(indirecto, periodosPorAnio);
					}
					else if (indirecto is PersonalIndirecto)
					{
						CalculoPersonalService.RecalcularIndirecto((PersonalIndirecto)indirecto);
					}
				}

				agrupadorIndirectos.TotalOficina += indirecto.TotalOficina;
				agrupadorIndirectos.TotalCampo += indirecto.TotalCampo;
			}
		}

		/// <summary>
		/// Switching the application type discards the gasto's amounts, percentage and totals but
		/// keeps its periods and dates, so figures must be entered again; a null gasto is ignored.
		/// </summary>
		public void AsignarTipoDeAplicacion(GastoIndirecto gastoIndirecto, TipoDeAplicacion tipoDeAplicacion)
		{
			if (gastoIndirecto == null)
				return;

			gastoIndirecto.TotalOficina = decimal.Zero;
			gastoIndirecto.TotalCampo = decimal.Zero;
			gastoIndirecto.PorcentajeParticipacion = decimal.Zero;
			gastoIndirecto.ImporteParticipacionPeriodoOficina = decimal.Zero;
			gastoIndirecto.ImportePeriodoOficina = decimal.Zero;
			gastoIndirecto.ImportePeriodoCampo = decimal.Zero;
			gastoIndirecto.Tipo = tipoDeAplicacion;
		}

		protected abstract void RecalculaGastoIndirecto(Indirecto indirecto, decimal periodosPorAnio);

		/// <summary>
		/// TabularEnAmbos selects the base-salary variants, which also compute employer quotas and
		/// statutory benefits; other application types select the real-salary variants, which set
		/// those to zero.
		/// </summary>
		private CalculoPersonalIndirectosService ObtenerCalculoPersonalService(ConfiguracionCalculoIndirectos configuracionIndirectos)
		{
			switch (configuracionIndirectos.TipoDeDeCalculoOficinaCentral)
			{
				case TipoDeCalculoOficinaCentral.Anualizado:
					if (configuracionIndirectos.TipoDeAplicacionImportePersonal == TipoDeAplicacionImportePersonal.TabularEnAmbos)
						return new CalculoPersonalIndirectosAnualizadoSalarioBase(configuracionIndirectos, decimalesInfo);
					else
						return new CalculoPersonalIndirectosAnualizadoSalarioReal(configuracionIndirectos, decimalesInfo);

				case TipoDeCalculoOficinaCentral.Porcentaje:
					if (configuracionIndirectos.TipoDeAplicacionImportePersonal == TipoDeAplicacionImportePersonal.TabularEnAmbos)
						return new CalculoPersonalIndirectosPorcentajeSalarioBaseService(configuracionIndirectos, decimalesInfo);
					else
						return new CalculoPersonalIndirectosPorcentajeSalarioReal(configuracionIndirectos, decimalesInfo);

				default:
					return null;
			}
		}

		#endregion

		#endregion
	}
}
