/*
 * Supplies the default set of hourly-cost factors keyed by factor type, and looks up the formula
 * alias text for a factor under one of two calculation modes. The factor dictionary is built once
 * in the constructor and handed out as the same instance on every call. A caller that changes it,
 * or the FactorEquipoCH objects in it, therefore changes what later callers of this factory
 * instance receive. Formula aliases are kept apart from the factors, which start with empty
 * Formula and FormulaAlias.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario {
	public class FactoresDeCostoHorarioFactory
	{
		/// <summary>
		/// Aliases for the Estandar calculation; OtrasFuentesDeEnergia is listed with an empty
		/// string, and types absent from this table also get an empty string from
		/// ObtienerFormulaAlias.
		/// </summary>
		private readonly IDictionary<TipoDeFactorEquipoCH, string> formulasEstandar = new Dictionary<TipoDeFactorEquipoCH, string>
		{
			{ TipoDeFactorEquipoCH.Inversion, "Im=((Vm+Vr)/2Hea)i" },
			{ TipoDeFactorEquipoCH.Depreciacion, "D=(Vm-Vr)/Ve" },
			{ TipoDeFactorEquipoCH.Seguros, "Sm=((Vm+Vr)/2Hea)s" },
			{ TipoDeFactorEquipoCH.Mantenimiento, "M=Ko*D" },
			{ TipoDeFactorEquipoCH.Almacenamiento, "A=K*D" },
			{ TipoDeFactorEquipoCH.Llantas, "Nll/Vn" },
			{ TipoDeFactorEquipoCH.PiezasEspeciales, "1/Va" },
			{ TipoDeFactorEquipoCH.CapacidadInstalada, "Cpi" },
			{ TipoDeFactorEquipoCH.Lubricante, "Ah + Ga" },
			{ TipoDeFactorEquipoCH.OtrasFuentesDeEnergia, string.Empty }
		};

		/// <summary>
		/// Aliases for every calculation type other than Estandar; only the Inversion and Seguros
		/// entries differ from the standard table.
		/// </summary>
		private readonly IDictionary<TipoDeFactorEquipoCH, string> formulasArgentina = new Dictionary<TipoDeFactorEquipoCH, string>
		{
			{ TipoDeFactorEquipoCH.Inversion, "Im=(Vm/2Hea)i" },
			{ TipoDeFactorEquipoCH.Depreciacion, "D=(Vm-Vr)/Ve" },
			{ TipoDeFactorEquipoCH.Seguros, "Sm=(Vm/2Hea)s" },
			{ TipoDeFactorEquipoCH.Mantenimiento, "M=Ko*D" },
			{ TipoDeFactorEquipoCH.Almacenamiento, "A=K*D" },
			{ TipoDeFactorEquipoCH.Llantas, "Nll/Vn" },
			{ TipoDeFactorEquipoCH.PiezasEspeciales, "1/Va" },
			{ TipoDeFactorEquipoCH.CapacidadInstalada, "Cpi" },
			{ TipoDeFactorEquipoCH.Lubricante, "Ah + Ga" },
			{ TipoDeFactorEquipoCH.OtrasFuentesDeEnergia, string.Empty }
		};

		/// <summary>
		/// Built once by InicializarFactores and then returned as is.
		/// </summary>
		private IDictionary<TipoDeFactorEquipoCH, FactorEquipoCH> factoresCostoHorario;

		public FactoresDeCostoHorarioFactory()
		{
			InicializarFactores();
		}

		public IDictionary<TipoDeFactorEquipoCH, FactorEquipoCH> ObtenerFactoresPredeterminados()
		{
			return factoresCostoHorario;
		}

		/// <summary>
		/// Any tipoCalculo other than Estandar falls through to the second table, so a type with no
		/// key there, such as Combustible or Operacion, yields an empty string rather than an
		/// exception.
		/// </summary>
		public string ObtienerFormulaAlias(TipoDeCalculoCargosFijos tipoCalculo, TipoDeFactorEquipoCH tipoFactor)
		{
			if (tipoCalculo == TipoDeCalculoCargosFijos.Estandar) 
			{
                if (!formulasEstandar.ContainsKey(tipoFactor)) 
                {
                    return string.Empty;
                }
                
                return formulasEstandar[tipoFactor];
			} 

            if (!formulasArgentina.ContainsKey(tipoFactor)) 
            {
                return string.Empty;
            }
            
            return formulasArgentina[tipoFactor];
		}

		/// <summary>
		/// Builds 14 factors: six fixed charges, seven consumption factors and one operation
		/// factor. The third argument is the standby percentage and the fourth the inactive
		/// percentage. Mantenimiento, for example, keeps 100% on standby and 80% when inactive,
		/// while Almacenamiento keeps 0% on standby and 100% when inactive. The dictionary
		/// initializer throws on a repeated key, so each type may appear only once.
		/// </summary>
		private void InicializarFactores()
		{
			factoresCostoHorario = new Dictionary<TipoDeFactorEquipoCH, FactorEquipoCH>()
			{
				{ TipoDeFactorEquipoCH.Depreciacion, new FactorEquipoCH(TipoDeFactorEquipoCH.Depreciacion, CategoriaDeFactorEquipoCH.CargoFijo, 80.0M, 80.0M) },
				{ TipoDeFactorEquipoCH.Inversion, new FactorEquipoCH(TipoDeFactorEquipoCH.Inversion, CategoriaDeFactorEquipoCH.CargoFijo, 100.0M, 100.0M) },
				{ TipoDeFactorEquipoCH.Seguros, new FactorEquipoCH(TipoDeFactorEquipoCH.Seguros, CategoriaDeFactorEquipoCH.CargoFijo, 100.0M, 100.0M) },
				{ TipoDeFactorEquipoCH.Mantenimiento, new FactorEquipoCH(TipoDeFactorEquipoCH.Mantenimiento, CategoriaDeFactorEquipoCH.CargoFijo, 100.0M, 80.0M) },
				{ TipoDeFactorEquipoCH.Almacenamiento, new FactorEquipoCH(TipoDeFactorEquipoCH.Almacenamiento, CategoriaDeFactorEquipoCH.CargoFijo, 0M, 100.0M) },
				{ TipoDeFactorEquipoCH.OtrosCargosFijos, new FactorEquipoCH(TipoDeFactorEquipoCH.OtrosCargosFijos, CategoriaDeFactorEquipoCH.CargoFijo, 0M, 0M) },
				{ TipoDeFactorEquipoCH.Combustible, new FactorEquipoCH(TipoDeFactorEquipoCH.Combustible, CategoriaDeFactorEquipoCH.Consumo, 30.0M, 0M) },
				{ TipoDeFactorEquipoCH.Lubricante, new FactorEquipoCH(TipoDeFactorEquipoCH.Lubricante, CategoriaDeFactorEquipoCH.Consumo, 30.0M, 0M) },
				{ TipoDeFactorEquipoCH.Llantas, new FactorEquipoCH(TipoDeFactorEquipoCH.Llantas, CategoriaDeFactorEquipoCH.Consumo, 0.0M, 0.0M) },
				{ TipoDeFactorEquipoCH.PiezasEspeciales, new FactorEquipoCH(TipoDeFactorEquipoCH.PiezasEspeciales, CategoriaDeFactorEquipoCH.Consumo, 0M, 0M) },
				{ TipoDeFactorEquipoCH.CapacidadInstalada, new FactorEquipoCH(TipoDeFactorEquipoCH.CapacidadInstalada, CategoriaDeFactorEquipoCH.Consumo, 0M, 0M) },
				{ TipoDeFactorEquipoCH.OtrosConsumos, new FactorEquipoCH(TipoDeFactorEquipoCH.OtrosConsumos, CategoriaDeFactorEquipoCH.Consumo, 0M, 0M) },
				{ TipoDeFactorEquipoCH.OtrasFuentesDeEnergia, new FactorEquipoCH(TipoDeFactorEquipoCH.OtrasFuentesDeEnergia, CategoriaDeFactorEquipoCH.Consumo, 0M, 0M) },
				{ TipoDeFactorEquipoCH.Operacion, new FactorEquipoCH(TipoDeFactorEquipoCH.Operacion, CategoriaDeFactorEquipoCH.Operacion, 0M, 100.0M) },
			};
		}
	}
}
