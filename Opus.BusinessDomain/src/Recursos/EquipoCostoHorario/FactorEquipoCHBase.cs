/*
 * Base for a computed hourly-cost factor whose percentages come from its
 * ConfiguracionFactorEquipoCH. CalculaTotal must run before the inactive and standby totals,
 * because both scale the current Total.
 */
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario {
	public abstract class FactorEquipoCHBase {
		#region Atributos

		public virtual ConfiguracionFactorEquipoCH FactorEquipoCH { get; set; }

		public virtual string FormulaAlias {
			get {
				return FactorEquipoCH.FormulaAlias;
			}
		}

		public virtual decimal Total { get; set; }
		public virtual decimal TotalInactivo { get; set; }
		public virtual decimal TotalEnEspera { get; set; }

		#endregion

		#region Métodos

		/// <summary>
		/// The base total is zero; subclasses replace this with their own calculation.
		/// </summary>
		public virtual void CalculaTotal() {
			Total = 0.0m;
		}

		public virtual void CalculaTotalInactivo() {
			// Converts the percentage to a fraction, for example Total 200 with PorcentajeInactivo
			// 80 gives 200 * 0.8 = 160.
			TotalInactivo = Total * (FactorEquipoCH.PorcentajeInactivo / 100);
		}

		public virtual void CalculaTotalEnEspera() {
			TotalEnEspera = Total * (FactorEquipoCH.PorcentajeEnEspera / 100);
		}

		#endregion
	}
}
