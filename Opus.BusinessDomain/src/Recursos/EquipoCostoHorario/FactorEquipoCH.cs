/*
 * Holds one hourly-cost factor: its type, its category, the percentages applied while the
 * equipment is on standby or inactive, and its formula text. Oid has no storage of its own and is
 * the factor type cast to short, so the enum value acts as the identity.
 */
namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario {
	public class FactorEquipoCH
	{
		/// <summary>
		/// Leaves every property at its default; Formula and FormulaAlias stay null here, unlike
		/// with the other constructor.
		/// </summary>
		public FactorEquipoCH() {
		}

		public FactorEquipoCH(
			TipoDeFactorEquipoCH tipo
			, CategoriaDeFactorEquipoCH categoria
			, decimal enEspera
			, decimal inactivo)
		{
			Inicializar(tipo, categoria, enEspera, inactivo);
		}

		#region Atributos
		/// <summary>
		/// Reads and writes TipoFactor, so setting Oid to 3 sets TipoFactor to the enum value 3.
		/// </summary>
		public virtual short Oid {
			get {
				return (short)TipoFactor;
			}
			set {
				TipoFactor = (TipoDeFactorEquipoCH)value;
			}
		}

		public virtual TipoDeFactorEquipoCH TipoFactor { get; set; }
		public virtual CategoriaDeFactorEquipoCH Categoria { get; set; }
		public virtual decimal PorcentajeEnEspera { get; set; }
		public virtual decimal PorcentajeInactivo { get; set; }
		public virtual string Formula { get; set; }
		public virtual string FormulaAlias { get; set; }
		#endregion 

		#region Auxiliares
		private void Inicializar(
			TipoDeFactorEquipoCH tipo
			, CategoriaDeFactorEquipoCH categoria
			, decimal enEspera
			, decimal inactivo)
		{
			Oid = (short)tipo;
			TipoFactor = tipo;
			Categoria = categoria;
			PorcentajeEnEspera = enEspera;
			PorcentajeInactivo = inactivo;
			// The formula fields start empty rather than null.
			Formula = string.Empty;
			FormulaAlias = string.Empty;
		}
		#endregion

	}
}
