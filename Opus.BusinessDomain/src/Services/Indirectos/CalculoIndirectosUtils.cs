using Opus.BusinessDomain.Propuesta;
using System;

namespace Opus.BusinessDomain.Services.Indirectos
{
	public class CalculoIndirectosUtils
	{
		#region Métodos

		/// <summary>
		/// Obtener la duración en días calendario
		/// </summary>
		/// <param name="fechaInicio"></param>
		/// <param name="fechaTermino"></param>
		/// <returns></returns>
		public int ObtenerDuracion(DateTime fechaInicio, DateTime fechaTermino)
		{
			// Both dates count, so the same day gives 1 and 1 to 31 January gives 31. An end date
			// before the start gives 0, never a negative value.
			TimeSpan countOfDays = fechaTermino - fechaInicio;
			int duracion = countOfDays.Days + 1;

			if (duracion > 0)
				return duracion;

			return 0;
		}

		public decimal ObtenerNumeroDePeriodos(int duracion, TipoDePeriodo tipoDePeriodo)
		{
			// A zero or negative duration gives zero periods, so no division takes place.
			if (duracion <= 0)
				return decimal.Zero;

			return TransformarDiasCalendarioEnPeriodos(duracion, tipoDePeriodo);
		}

		/// <summary>
		/// Obtener el número de periodos por año, ejemplo: si el tipoDePeriodo es mensual un año tiene 12 periodos
		/// </summary>
		/// <param name="tipoDePeriodo"></param>
		/// <returns></returns>
		public decimal ObtenerPeriodosPorAnhio(TipoDePeriodo tipoDePeriodo)
		{
			// An unknown period type gives 0. The annualized service rejects that value in
			// AsignarNumeroPeriodos.
			switch (tipoDePeriodo)
			{
				case TipoDePeriodo.Mensual:
					return 12;

				case TipoDePeriodo.Quincenal:
					return 24;

				case TipoDePeriodo.Semanal:
					return 52;

				case TipoDePeriodo.Diario:
					return 365;

				default:
					return 0.0M;
			}
		}

		/// <summary>
		/// Obtener la duración de un período en días, ejemplo: si el tipoDePeriodo es mensual el período corresponde a 365/12 = 30.42
		/// </summary>
		/// <param name="tipoDePeriodo"></param>
		/// <returns></returns>
		public decimal ObtenerDuracionPeriodo(TipoDePeriodo tipoDePeriodo)
		{
			// Each value is 365 divided by the periods per year (365/12, 365/24, 365/52). An
			// unknown type gives 0.
			switch (tipoDePeriodo)
			{
				case TipoDePeriodo.Mensual:
					return 30.416666666666666666666666667M;

				case TipoDePeriodo.Quincenal:
					return 15.208333333333333333333333333M;

				case TipoDePeriodo.Semanal:
					return 7.0192307692307692307692307692M;

				case TipoDePeriodo.Diario:
					return decimal.One;

				default:
					return decimal.Zero;
			}
		}

		/// <summary>
		/// Transformar los días calendario en períodos
		/// </summary>
		/// <param name="duracion"></param>
		/// <returns></returns>
		private decimal TransformarDiasCalendarioEnPeriodos(int duracion, TipoDePeriodo tipoDePeriodo)
		{
			decimal numeroPeriodos = new decimal();
			switch (tipoDePeriodo)
			{
				case TipoDePeriodo.Mensual:
					// The integer product is taken before the decimal division. For example, 31
					// days monthly gives 12 × 31 / 365 ≈ 1.0192 periods.
					numeroPeriodos = (12 * duracion) / (decimal)365;
					break;

				case TipoDePeriodo.Quincenal:
					numeroPeriodos = (24 * duracion) / (decimal)365;
					break;

				case TipoDePeriodo.Semanal:
					numeroPeriodos = (52 * duracion) / (decimal)365;
					break;

				case TipoDePeriodo.Diario:
					numeroPeriodos = duracion;
					break;

				default:
					// An unknown period type gives 0 periods.
					break;
			}

			return numeroPeriodos;
		}

		#endregion
	}
}
