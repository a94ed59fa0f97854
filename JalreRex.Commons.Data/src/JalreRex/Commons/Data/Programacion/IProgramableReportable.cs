/*
 * Declares a read-only reporting contract with an integer Oid, flags paired with start, end and
 * advanced-end dates, a decimal Importe, four DateTime-keyed decimal distributions and date-pair
 * interruptions.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Commons.Data.Programacion
{
	public interface IProgramableReportable
	{
		int Oid { get; }

		bool EstaProgramada { get; }

		DateTime FechaInicio { get; }

		DateTime FechaFin { get; }

		bool EstaAvanzada { get; }

		DateTime FechaFinAvanzada { get; }

		IDictionary<DateTime, decimal> DistribucionCantidades { get; }

		IDictionary<DateTime, decimal> DistribucionImportes { get; }

		IDictionary<DateTime, decimal> DistribucionPorcentajes { get; }

		IDictionary<DateTime, decimal> DistribucionPorcentajesATotal { get; }

		IDictionary<DateTime, DateTime> InterrupcionesFechas { get; } // key: INI, value: FIN

		decimal Importe { get; }
	}
}
