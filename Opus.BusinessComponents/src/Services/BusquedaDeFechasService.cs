using System;
using JalreRex.Commons.Data.Programacion;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessComponents.Services
{
    public class BusquedaDeFechasService
    {
        /// <summary>
        /// Busca la fecha de inicio del periodo al cual pertenece una fecha.
        /// </summary>
        /// <param name="fecha">La fecha contenida dentro del periodo.</param>
        /// <param name="tipoPeriodo">El tipo de periodo a checar.</param>
        /// <param name="sesionId">Identificador de la sesión del proyecto.</param>
        /// <returns>La fecha de inicio del periodo solicitado.</returns>
        public DateTime BuscarInicioDePeriodo(DateTime fecha, string tipoPeriodo, string sesionId)
        {
            // The periodicity is obtained but not used yet. The method always returns
            // DateTime.MinValue, whatever the date or period type.
            Periodicidad periodicidad = ObtenerPeriodicidad(tipoPeriodo);
            return new DateTime();
        }

        /// <summary>
        /// Dado un periodo, regresa su termino.
        /// </summary>
        /// <param name="fecha">La fecha contenida dentro del periodo.</param>
        /// <param name="tipoPeriodo">El tipo de periodo a checar.</param>
        /// <param name="sesionId">Identificador de la sesión del proyecto.</param>
        /// <returns>La fecha de terminación del periodo.</returns>
        public DateTime BuscarTerminoDePeriodo(DateTime fecha, string tipoPeriodo, string sesionId)
        {
            // As in BuscarInicioDePeriodo, the result is always DateTime.MinValue, so callers
            // cannot tell it apart from a real date.
            Periodicidad periodicidad = ObtenerPeriodicidad(tipoPeriodo);
            return new DateTime();
        }

        /// <summary>
        /// Simplemente da el objeto Periodicidad para ser usado por el query (utility).
        /// </summary>
        /// <param name="tipo">El tipo de periodo a sacar.</param>
        /// <returns>El objeto Periodicidad para ser usado por los queries.</returns>
        private Periodicidad ObtenerPeriodicidad(string tipo)
        {
            // Always returns a new default Periodicidad; the value of tipo has no effect.
            return new Periodicidad();
        }
    }
}
