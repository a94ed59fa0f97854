using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Indirectos;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Services.Indirectos
{
	/// <summary>
	/// Annualized personal on base salary. Office amounts cover a 365-day year, and field amounts
	/// cover Duracion days.
	/// </summary>
	public class CalculoPersonalIndirectosAnualizadoSalarioBase : CalculoPersonalIndirectosService
	{
		#region Variables

		/// <summary>
		/// Número de días por año.
		/// </summary>
		private readonly decimal diasPorAnhio;

		private CalculosDecimalesInfo decimalesInfo;

		#endregion

		#region Constructores

		public CalculoPersonalIndirectosAnualizadoSalarioBase(ConfiguracionCalculoIndirectos configuracionIndirectos, CalculosDecimalesInfo calculosDecimalesInfo) : base(configuracionIndirectos)
		{
			// 365, the daily periods per year, used as days in a year.
			diasPorAnhio = new CalculoIndirectosUtils().ObtenerPeriodosPorAnhio(TipoDePeriodo.Diario);
			this.decimalesInfo = calculosDecimalesInfo;
		}

		#endregion

		#region Métodos

		/// <summary>
		/// Recalcula el personal indirecto en el anualizado ignorando el porcentaje de participación y tomando el salario base
		/// </summary>
		/// <param name="personalIndirecto"></param>
		public override void RecalcularIndirecto(PersonalIndirecto personalIndirecto)
		{
			// The base recalculation runs first, so the assignments below overwrite anything it
			// set on the same properties.
			base.RecalcularIndirecto(personalIndirecto);

			//Prestaciones Patronales
			personalIndirecto.CuotasPatronalesOficina = personalIndirecto.SumaPrestaciones * diasPorAnhio * personalIndirecto.PersonasEnOficina;
			// Office benefits use 365 days and field benefits use Duracion days. For example,
			// 10.00 a day × 365 × 2 people = 7,300.00.
			personalIndirecto.CuotasPatronalesCampo = personalIndirecto.SumaPrestaciones * personalIndirecto.Duracion * personalIndirecto.PersonasEnCampo;

			//Prestaciones de ley
			decimal salarioBaseParaPrestaciones = personalIndirecto.SalarioBaseCotizacion - personalIndirecto.SalarioBaseUnidad;
			// The base for statutory benefits is the contribution salary minus the unit base
			// salary.
			personalIndirecto.PrestacionesDeLeyOficina = salarioBaseParaPrestaciones * diasPorAnhio * personalIndirecto.PersonasEnOficina;
			personalIndirecto.PrestacionesDeLeyCampo = salarioBaseParaPrestaciones * personalIndirecto.Duracion * personalIndirecto.PersonasEnCampo;

			//Importes de Oficina
			personalIndirecto.ImportePeriodoOficina = personalIndirecto.SalarioBasePeriodo * personalIndirecto.PersonasEnOficina;
			personalIndirecto.ImporteParticipacionPeriodoOficina = personalIndirecto.ImportePeriodoOficina; //esta asignación es porque en este caso no hay porcentaje de participación que residente.
			// Only the totals are rounded, and the per-period amounts stay unrounded. For example,
			// 500.00 a day × 1 person × 365 = 182,500.00.
			personalIndirecto.TotalOficina = (personalIndirecto.SalarioBaseUnidad * personalIndirecto.PersonasEnOficina * diasPorAnhio).Precision(decimalesInfo.Costos);

			//Importes de Campo
			personalIndirecto.ImportePeriodoCampo = personalIndirecto.SalarioBasePeriodo * personalIndirecto.PersonasEnCampo;
			// The field total follows the days of the work, e.g. 500.00 × 90 days × 2 people =
			// 90,000.00.
			personalIndirecto.TotalCampo = (personalIndirecto.SalarioBaseUnidad * personalIndirecto.Duracion * personalIndirecto.PersonasEnCampo).Precision(decimalesInfo.Costos);
		}

		#endregion
	}
}
