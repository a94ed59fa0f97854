/*
 * Salary and head-count data for indirect staff: base and real salaries per unit and per period,
 * FSR with its template flag, quotas and statutory benefits in Campo and Oficina variants, and
 * taxable-salary factors.
 */
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Indirectos
{
	public interface IPersonalIndirectos
	{
		decimal PersonasEnOficina { get; set; }

		decimal PersonasEnCampo { get; set; }

		UnidadMedida Unidad { get; set; }

		decimal SalarioBaseUnidad { get; set; }

		decimal SalarioBasePeriodo { get; set; }

		decimal SalarioRealUnidad { get; set; }

		decimal SalarioRealPeriodo { get; set; }

		bool UsarPlantillaFSR { get; set; }

		decimal FSR { get; set; }

		decimal CuotasPatronalesCampo { get; set; }

		decimal CuotasPatronalesOficina { get; set; }

		decimal PrestacionesDeLeyCampo { get; set; }

		decimal PrestacionesDeLeyOficina { get; set; }

		decimal FactorSalarioBase { get; set; }

		decimal SalarioBaseCotizacion { get; set; }

		decimal SumaPrestaciones { get; set; }

		decimal ObligacionObreroPatronal { get; set; }

		decimal FactorSalarioGravable { get; set; }

		/// <summary>
		/// The only read-only member here; callers cannot assign it.
		/// </summary>
		decimal SalarioGravable { get; }
	}
}
