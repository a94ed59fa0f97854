using JalreRex.Commons.Rounding;

namespace Opus.Modulo1.DatabaseUpdate.Equipo
{
	/// <summary>
	/// Calcula los siguientes datos
	/// FactorDeOperacion 
	/// HorasTrabajadasPorAnio
	/// MesesTrabajadosPorAnio
	/// </summary>
	public class ActualizacionMotorElectrico : IActualizacionEquipo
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
		/// Inicializa los lugares decimales precisos que se usaran
		/// </summary>
		/// <param name="factores">Lugares decimales precisos para los calculos de factores</param>
		/// <param name="cantidades">Lugares decimales precisos para los calculos de cantidades</param>
		public ActualizacionMotorElectrico(int factores, int cantidades)
		{
			precisionFactores = factores;
			precisionCantidades = cantidades;
		}

		/// <summary>
		/// Ejecuta los calculos
		/// </summary>
		/// <param name="datos">Datos del análisis de recurso</param>
		/// <returns></returns>
		public DatosEquipo Ejecutar(DatosEquipo datos)
		{
			// The operation factor is computed first and does not depend on the month/hour branch
			// below.
			datos = CalcularFactorOperacion(datos);

			// Months take priority; hours are derived from months when months are set, otherwise
			// months from hours, and with neither set both become 1.
			if (datos.MesesTrabajadosPorAnio != decimal.Zero)
			{
				datos = CalcularHorasTrabajadas(datos);
			}
			else if (datos.HorasTrabajadasPorAnio != decimal.Zero)
			{
				datos = CalcularMesesTrabajados(datos);
			}
			else
			{
				datos = CalcularMesesyHorasTrabajadas(datos);
			}

			return datos;
		}

		#region Cálculos brutos
		/// <summary>
		/// Calcula FactorDeOperacion
		/// <para>Valor calculado para las unidades motrices</para>
		/// </summary>
		/// <param name="datos"></param>
		/// <returns></returns>
		private DatosEquipo CalcularFactorOperacion(DatosEquipo datos)
		{
			if (datos.ConsumoCombustible == decimal.Zero || datos.PotenciaNominalKw == decimal.Zero)
			{
				datos.FactorDeOperacion = decimal.Zero;
			}
			else
			{
				// Fuel consumption over nominal kW, rounded to the factor precision; either value
				// at zero gives 0 instead of dividing.
				datos.FactorDeOperacion = (datos.ConsumoCombustible / datos.PotenciaNominalKw).Precision(precisionFactores);
			}

			return datos;
		}

		/// <summary>
		/// Calcula HorasTrabajadasPorAnio
		/// </summary>
		/// <param name="datos"></param>
		/// <returns></returns>
		private DatosEquipo CalcularHorasTrabajadas(DatosEquipo datos)
		{
			if (datos.ConsumoCombustible == decimal.Zero || datos.CapacidadInstalada == decimal.Zero)
			{
				datos.HorasTrabajadasPorAnio = decimal.Zero;
			}
			else
			{
				// The ratio is rounded before multiplying, e.g. 10 / 4 = 2.5, times 12 months = 30
				// hours.
				datos.HorasTrabajadasPorAnio = ((datos.ConsumoCombustible / datos.CapacidadInstalada).Precision(precisionCantidades) * datos.MesesTrabajadosPorAnio).Precision(precisionCantidades);
			}

			return datos;
		}

		/// <summary>
		/// Calcula MesesTrabajadosPorAnio
		/// </summary>
		/// <param name="datos"></param>
		/// <returns></returns>
		private DatosEquipo CalcularMesesTrabajados(DatosEquipo datos)
		{
			if (datos.ConsumoCombustible == decimal.Zero || datos.CapacidadInstalada == decimal.Zero)
			{
				datos.MesesTrabajadosPorAnio = decimal.Zero;
			}
			else if (datos.HorasTrabajadasPorAnio == decimal.Zero)
			{
				datos.MesesTrabajadosPorAnio = decimal.Zero;
			}
			else
			{
				decimal bruto = datos.ConsumoCombustible / datos.CapacidadInstalada;

				// This is the inverse of the hours calculation, e.g. 30 / 2.5 = 12; the zero
				// checks above make the bruto guard unreachable.
				datos.MesesTrabajadosPorAnio = bruto == decimal.Zero ? decimal.Zero : (datos.HorasTrabajadasPorAnio / bruto).Precision(precisionCantidades);
			}

			return datos;
		}

		/// <summary>
		/// Calcula el bruto de HorasTrabajadasPorAnio y MesesTrabajadosPorAnio a 1
		/// </summary>
		/// <param name="datos"></param>
		/// <returns></returns>
		private DatosEquipo CalcularMesesyHorasTrabajadas(DatosEquipo datos)
		{
			datos.HorasTrabajadasPorAnio = decimal.One;
			datos.MesesTrabajadosPorAnio = decimal.One;

			return datos;
		}

		#endregion Cálculos brutos
	}
}
