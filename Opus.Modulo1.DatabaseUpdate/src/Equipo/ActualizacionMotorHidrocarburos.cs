using JalreRex.Commons.Rounding;

namespace Opus.Modulo1.DatabaseUpdate.Equipo
{
	/// <summary>
	/// Calcula los siguientes datos
	/// CoeficienteCombustible 
	/// CoeficienteLubricante
	/// ConsumoEntreCambios
	/// CapacidadCarter
	/// TiempoEntreCambios
	/// </summary>
	public class ActualizacionMotorHidrocarburos: IActualizacionEquipo
	{
		/// <summary>
		/// Lugares decimales precisos para los calculos de factores
		/// </summary>
		private readonly int precisionFactores;
		/// <summary>
		/// Lugares decimales precisos para los calculos de cantidades
		/// </summary>
		private readonly int precisionCantidades;

		/// <summary>
		/// Inicializa el factor y los lugares decimales precisos que se usaran
		/// </summary>
		/// <param name="factores"></param>
		/// <param name="cantidades"></param>
		public ActualizacionMotorHidrocarburos(int factores, int cantidades)
		{
			precisionCantidades = cantidades;
			precisionFactores = factores;
		}

		/// <summary>
		/// Ejecuta los calculos
		/// </summary>
		/// <param name="datos">Datos del análisis de recurso</param>
		/// <returns></returns>
		public DatosEquipo Ejecutar(DatosEquipo datos)
		{
			// The fuel step runs first because it may replace a zero factor and zero hp with 1,
			// and the lubricant step uses those values.
			datos = CalcularCoeficienteDeCombustible(datos);
			datos = CalcularConsumoDeLubricante(datos);
			return datos;
		}
		#region Cálculos brutos

		/// <summary>
		/// Calcula CoeficienteCombustible
		/// <para>bruto = consumoCombustible / (factorDeOperacion * potenciaNominalHp)</para>
		/// </summary>
		/// <param name="datos"></param>
		/// <returns></returns>
		private DatosEquipo CalcularCoeficienteDeCombustible(DatosEquipo datos)
		{
			if (datos.PotenciaNominalHp == decimal.Zero)
			{
				// A zero hp or factor is stored back as 1, so the caller receives the replaced
				// values, not just this calculation.
				datos.PotenciaNominalHp = decimal.One;
			}

			if (datos.FactorDeOperacion == decimal.Zero)
			{
				datos.FactorDeOperacion = decimal.One;
			}

			decimal bruto;

			if (datos.ConsumoCombustible == decimal.Zero)
			{
				bruto = decimal.Zero;
			}
			else
			{
				decimal tmp = (datos.FactorDeOperacion * datos.PotenciaNominalHp).Precision(precisionFactores);
				// e.g. consumption 15, factor 0.75, hp 100: 15 / 75 = 0.2.
				bruto = tmp == decimal.Zero ? decimal.Zero : (datos.ConsumoCombustible / tmp).Precision(precisionFactores);
			}

			datos.CoeficienteCombustible = bruto;

			return datos;
		}

		/// <summary>
		/// Calcula los siguientes datos
		/// CoeficienteLubricante
		/// ConsumoEntreCambios
		/// CapacidadCarter
		/// TiempoEntreCambios
		/// </summary>
		/// <param name="datos"></param>
		/// <returns></returns>
		private DatosEquipo CalcularConsumoDeLubricante(DatosEquipo datos)
		{
			// With no lubricant consumption all four lubricant fields keep their incoming values.
			if (datos.ConsumoLubricante != decimal.Zero)
			{
				if (datos.CantidadLubricante != decimal.Zero)
				{
					decimal tmp = (datos.FactorDeOperacion * datos.PotenciaNominalHp).Precision(precisionFactores);
					datos.CoeficienteLubricante = tmp == decimal.Zero ? decimal.Zero : (datos.CantidadLubricante / tmp).Precision(precisionFactores);
					datos.ConsumoEntreCambios = datos.ConsumoLubricante - datos.CantidadLubricante;
					datos.CapacidadCarter = decimal.One;
					datos.TiempoEntreCambios = datos.ConsumoEntreCambios == decimal.Zero ? decimal.Zero : (datos.CapacidadCarter / datos.ConsumoEntreCambios).Precision(precisionCantidades);
				}
				else
				{
					decimal tmp = (datos.FactorDeOperacion * datos.PotenciaNominalHp).Precision(precisionFactores);
					// CantidadLubricante is zero here, so the coefficient is always 0.
					datos.CoeficienteLubricante = tmp == decimal.Zero ? decimal.Zero : (datos.CantidadLubricante / tmp).Precision(precisionFactores);
				}

				// This recomputes the difference for both branches above, so the earlier
				// assignment in the first branch is overwritten with the same value.
				datos.ConsumoEntreCambios = datos.ConsumoLubricante - datos.CantidadLubricante;
				if (datos.ConsumoEntreCambios == decimal.Zero)
				{
					if (datos.CapacidadCarter != decimal.Zero && datos.TiempoEntreCambios != decimal.Zero)
					{
						// A zero difference falls back to crankcase over interval, e.g. 8 / 4 = 2.
						datos.ConsumoEntreCambios = (datos.CapacidadCarter / datos.TiempoEntreCambios).Precision(precisionCantidades);
					}
				}
				else
				{
					// Crankcase is fixed at 1, so the interval is the inverse of the difference,
					// e.g. 1 / 0.5 = 2.
					datos.CapacidadCarter = decimal.One;
					datos.TiempoEntreCambios = (datos.CapacidadCarter / datos.ConsumoEntreCambios).Precision(precisionCantidades);
				}
			}

			return datos;
		}
		#endregion Cálculos brutos
	}
}
