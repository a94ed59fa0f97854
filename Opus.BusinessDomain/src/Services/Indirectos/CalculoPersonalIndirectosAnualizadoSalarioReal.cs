using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Indirectos;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Services.Indirectos
{
	/// <summary>
	/// Annualized personal on real salary. Employer contributions and statutory benefits are always
	/// set to zero.
	/// </summary>
	public class CalculoPersonalIndirectosAnualizadoSalarioReal : CalculoPersonalIndirectosService
	{
		#region Variables

		/// <summary>
		/// Número de días por año.
		/// </summary>
		private readonly decimal diasPorAnhio;

		private CalculosDecimalesInfo decimalesInfo;

		#endregion

		#region Constructores

		public CalculoPersonalIndirectosAnualizadoSalarioReal(ConfiguracionCalculoIndirectos configuracionIndirectos, CalculosDecimalesInfo calculosDecimalesInfo) : base(configuracionIndirectos)
		{
			diasPorAnhio = new CalculoIndirectosUtils().ObtenerPeriodosPorAnhio(TipoDePeriodo.Diario);
			this.decimalesInfo = calculosDecimalesInfo;
		}

		#endregion

		#region Métodos

		/// <summary>
		/// Recalcula los nodos personales en Anualizado Salario Real
		/// </summary>
		/// <param name="personalIndirecto"></param>
		public override void RecalcularIndirecto(PersonalIndirecto personalIndirecto)
		{
			// The base recalculation runs first, so the assignments below overwrite anything it
			// set on the same properties.
			base.RecalcularIndirecto(personalIndirecto);

			//Prestaciones Patronales
			personalIndirecto.CuotasPatronalesOficina = 0.0M;
			personalIndirecto.CuotasPatronalesCampo = 0.0M;

			//Prestaciones de ley
			personalIndirecto.PrestacionesDeLeyOficina = 0.0M;
			personalIndirecto.PrestacionesDeLeyCampo = 0.0M;

			//Importes de Oficina
			personalIndirecto.ImportePeriodoOficina = personalIndirecto.SalarioRealPeriodo * personalIndirecto.PersonasEnOficina;
			personalIndirecto.ImporteParticipacionPeriodoOficina = personalIndirecto.ImportePeriodoOficina; //esta asignación es porque en este caso no hay porcentaje de participación que residente.
			// The office total covers a 365-day year and is rounded to cost decimals. The
			// per-period amounts stay unrounded.
			personalIndirecto.TotalOficina = (personalIndirecto.SalarioRealUnidad * personalIndirecto.PersonasEnOficina * diasPorAnhio).Precision(decimalesInfo.Costos);

			//Importes De Campo
			personalIndirecto.ImportePeriodoCampo = personalIndirecto.SalarioRealPeriodo * personalIndirecto.PersonasEnCampo;
			// The field total follows Duracion days, e.g. 400.00 × 30 days × 3 people = 36,000.00.
			personalIndirecto.TotalCampo = (personalIndirecto.SalarioRealUnidad * personalIndirecto.Duracion * personalIndirecto.PersonasEnCampo).Precision(decimalesInfo.Costos);
		}

		#endregion
	}
}
