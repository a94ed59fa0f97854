using Opus.Control.Domain.Comunes;
using System;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// A receivable estimate that keeps its own date, a start-to-end date range and a total amount,
    /// built on a breakdownable entity.
    /// </summary>
    public class EstimacionPorCobrar : EntidadDesglosable
    {
        public EstimacionPorCobrar()
        {
        }

        public virtual DateTime Fecha { get; set; }
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaFin { get; set; }
        public virtual decimal Importe { get; set; }
    }
}
