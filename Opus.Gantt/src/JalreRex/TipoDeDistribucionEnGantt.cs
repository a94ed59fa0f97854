/*
 * Flags enum of five single-bit values, so members combine, e.g. Cantidad | Monto is 3.
 */
using System;

namespace Opus.Gantt.JalreRex
{
	[Flags]
	public enum TipoDeDistribucionEnGantt
	{
		Ninguna = 0,
		Cantidad = 1,
		Monto = 2,
		Porcentaje = 4,
		PorcentajeSobreTotal = 8,
		Personas = 16,
		/// <summary>
		/// These aliases reuse the values above, so each alias equals its pair.
		/// </summary>
		Cantidades = Cantidad,
		Importes = Monto,
		PorcentajeDelCosto = Porcentaje,
		PorcentajeDelAvance = PorcentajeSobreTotal,
		PersonalIndirecto = Personas
	}
}
