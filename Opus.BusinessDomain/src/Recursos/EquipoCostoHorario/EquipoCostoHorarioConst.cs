/*
 * Holds the decimal factors and coefficients used for hourly equipment cost, and exposes each one
 * through a static read-only property. The values live on one instance that the IoC container
 * resolves under the key "equipoCostoHorarioConst". Each static getter goes through the private
 * Constantes property, which resolves that instance on the first read and caches it. Callers
 * therefore never build this class themselves, and the underscore-prefixed instance properties
 * exist so the resolved object can carry the values.
 */
using Jalrerex.Container;

namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario {
	public class EquipoCostoHorarioConst {
		/// <summary>
		/// Cached resolved instance, shared by every static getter; it is null until the first
		/// static property read.
		/// </summary>
		private static EquipoCostoHorarioConst constantes;

		/// <summary>
		/// Settable instance values that the resolved object carries; the static property of the
		/// same name without the underscore returns them.
		/// </summary>
		public decimal _GobiernoFederal_FactorDeOperacion { get; set; }
		public decimal _GF_MotorDiesel_CoeficienteCombustible { get; set; }
		public decimal _GF_MotorGasolina_CoeficienteCombustible { get; set; }
		public decimal _GF_MotorOtro_CoeficienteCombustible { get; set; }
		public decimal _GDF_MotorGasolina_FactorOperacion_GrupoI { get; set; }
		public decimal _GDF_MotorGasolina_FactorOperacion_GrupoII { get; set; }
		public decimal _GDF_MotorDiesel_FactorOperacion_GrupoI { get; set; }
		public decimal _GDF_MotorDiesel_FactorOperacion_GrupoII { get; set; }
		public decimal _GDF_MotorElectrico_FactorOperacion_GrupoII { get; set; }
		public decimal _GDF_MotorElectrico_FactorOperacion_GrupoI { get; set; }

		public decimal _GDF_MotorGasolina_FactorLubricante { get; set; }
		public decimal _GDF_MotorDiesel_FactorLubricante { get; set; }

		#region Propiedades Calculadas

		public static decimal GobiernoFederal_FactorDeOperacion {
			get { return Constantes._GobiernoFederal_FactorDeOperacion; }
		}

		public static decimal GF_MotorDiesel_CoeficienteCombustible {
			get { return Constantes._GF_MotorDiesel_CoeficienteCombustible; }
		}

		public static decimal GF_MotorGasolina_CoeficienteCombustible {
			get { return Constantes._GF_MotorGasolina_CoeficienteCombustible; }
		}

		public static decimal GF_MotorOtro_CoeficienteCombustible {
			get { return Constantes._GF_MotorOtro_CoeficienteCombustible; }
		}

		public static decimal GDF_MotorGasolina_FactorOperacion_GrupoI {
			get { return Constantes._GDF_MotorGasolina_FactorOperacion_GrupoI; }
		}

		public static decimal GDF_MotorGasolina_FactorOperacion_GrupoII {
			get { return Constantes._GDF_MotorGasolina_FactorOperacion_GrupoII; }
		}

		public static decimal GDF_MotorDiesel_FactorOperacion_GrupoI {
			get { return Constantes._GDF_MotorDiesel_FactorOperacion_GrupoI; }
		}

		public static decimal GDF_MotorDiesel_FactorOperacion_GrupoII {
			get { return Constantes._GDF_MotorDiesel_FactorOperacion_GrupoII; }
		}

		public static decimal GDF_MotorElectrico_FactorOperacion_GrupoI {
			get { return Constantes._GDF_MotorElectrico_FactorOperacion_GrupoI; }
		}

		public static decimal GDF_MotorElectrico_FactorOperacion_GrupoII {
			get { return Constantes._GDF_MotorElectrico_FactorOperacion_GrupoII; }
		}

		public static decimal GDF_MotorGasolina_FactorLubricante {
			get { return Constantes._GDF_MotorGasolina_FactorLubricante; }
		}

		public static decimal GDF_MotorDiesel_FactorLubricante {
			get { return Constantes._GDF_MotorDiesel_FactorLubricante; }
		}

		#endregion Propiedades Calculadas

		#region Auxiliares

		/// <summary>
		/// Lazily resolves and caches the instance, so the container is asked once, and later reads
		/// reuse the same object without resolving again.
		/// </summary>
		private static EquipoCostoHorarioConst Constantes {
			get {
				// Resolution runs again while the cache is still null, so a null result from the
				// container is retried on the next read.
				if(constantes == null)
					constantes = IocContainer.Instance.GetContainer().Resolve<EquipoCostoHorarioConst>("equipoCostoHorarioConst");

				return constantes;
			}
		}

		#endregion Auxiliares
	}
}
