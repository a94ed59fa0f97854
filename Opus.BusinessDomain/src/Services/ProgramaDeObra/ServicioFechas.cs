using System;
using System.Threading;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;

namespace Opus.BusinessDomain.Services.ProgramaDeObra
{
	/// <summary>
	/// Servicio que se encarga de trabajar sobre fechas.
	/// </summary>
	public static class ServicioFechas
	{
		/// <summary>
		/// Obtiene la hora (resolución a la hora) de una fecha.
		/// </summary>
		/// <param name="dateTime">fecha de referencia</param>
		/// <returns>la hora (resolución a la hora) de la fecha</returns>
		public static DateTime ObtenerHora(DateTime dateTime)
		{
			// Drops minutes, seconds and fractions of a second; 10:45:30 becomes 10:00.
			return dateTime.Date.AddHours(dateTime.Hour);
		}

		/// <summary>
		/// Obtiene el día de una fecha.
		/// </summary>
		/// <param name="dateTime">fecha de referencia</param>
		/// <returns>el día a partir de la fecha</returns>
		public static DateTime ObtenerDia(DateTime dateTime)
		{
			return dateTime.Date;
		}

		/// <summary>
		/// Obtiene la semana del fecha.
		/// </summary>
		/// <param name="dateTime">fecha de referencia</param>
		/// <returns>la fecha de inicio de semana</returns>
		public static DateTime ObtenerSemana(DateTime dateTime)
		{
			// The start of the week follows the current thread culture, so the same date can give
			// different results on machines with different cultures.
			DayOfWeek firtsDayOfWeek = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
			DateTime pfecha = dateTime.Date;
			while (pfecha.DayOfWeek != firtsDayOfWeek) { pfecha = pfecha.AddDays(-1); }
			return pfecha;
		}

		/// <summary>
		/// Obtiene la quincena de una fecha.
		/// </summary>
		/// <param name="dateTime">fecha de referencia</param>
		/// <returns>la fecha de inicio de la quincena</returns>
		public static DateTime ObtenerQuincena(DateTime dateTime)
		{
			DateTime pfecha = dateTime.Date;
			// Fortnights start on the 1st or the 16th; the 20th gives the 16th, and the 15th gives
			// the 1st.
			while (pfecha.Day != 1 && pfecha.Day != 16) { pfecha = pfecha.AddDays(-1); }
			return pfecha;
		}

		/// <summary>
		/// Obtiene el mes de una fecha.
		/// </summary>
		/// <param name="dateHour">fecha de referencia</param>
		/// <returns>la fecha de inicio del mes</returns>
		public static DateTime ObtenerMes(DateTime dateHour)
		{
			return new DateTime(dateHour.Year, dateHour.Month, 1);
		}

		public static DateTime GetNextDate(DateTime dateTime, TipoDeEscalaDistribucion escala)
		{
			switch(escala)
			{
				case TipoDeEscalaDistribucion.Diario:
					return dateTime.AddDays(1);
				case TipoDeEscalaDistribucion.Semanal:
					return dateTime.AddDays(7);
				case TipoDeEscalaDistribucion.Quincenal:
					// Days 1 to 15 move on to the 16th of the same month, and later days move to
					// the 1st of the next month. The time of day is dropped here, unlike the other
					// scales.
					if(dateTime.Day <= 15)
					{
						dateTime = new DateTime(dateTime.Year, dateTime.Month, 16);
					}
					else
					{
						dateTime = dateTime.AddMonths(1);
						dateTime = new DateTime(dateTime.Year, dateTime.Month, 1);
					}
					return dateTime;
				case TipoDeEscalaDistribucion.Mensual:
					// AddMonths clamps to the end of the month: January 31 becomes February 28 or
					// 29.
					return dateTime.AddMonths(1);
				default:
					// An unknown scale returns MinValue rather than throwing.
					return DateTime.MinValue;
			}
		}
	}
}
