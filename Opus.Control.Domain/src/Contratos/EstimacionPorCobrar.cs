/*
 * Holds the header of an estimate to be billed: its issue date, the period it covers, and its
 * amount.
 */
using System;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
	public class EstimacionPorCobrar : EntidadDesglosable
	{
		#region Atributos

		DateTime fecha;
		DateTime fechaInicio;
		DateTime fechaFin;
		decimal importe;

		#endregion

		#region Constructores

		/// <summary>
		/// Constructor principal
		/// </summary>
		public EstimacionPorCobrar()
			: base()
		{
			// Marks the estimate as Compuesto and sets all three dates to today, so a new estimate
			// covers a single-day period until FechaInicio and FechaFin are changed.
			Composicion = Composicion.Compuesto;
			Fecha = DateTime.Today;
			FechaInicio = DateTime.Today;
			FechaFin = DateTime.Today;
		}

		#endregion

		#region Propiedades
		public virtual DateTime Fecha
		{
			get { return fecha; }
			set { fecha = value; }
		}

		public virtual DateTime FechaInicio
		{
			get { return fechaInicio; }
			set { fechaInicio = value; }
		}

		public virtual DateTime FechaFin
		{
			get { return fechaFin; }
			set { fechaFin = value; }
		}

		public virtual decimal Importe
		{
			get { return importe; }
			set { importe = value; }
		}
		#endregion
	}
}
