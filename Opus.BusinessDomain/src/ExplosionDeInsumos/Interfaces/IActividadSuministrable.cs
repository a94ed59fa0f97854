using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using System;
using System.Collections.Generic;

namespace Opus.BusinessDomain.ExplosionDeInsumos.Interfaces
{
    /// <summary>
    /// An activity whose resources are explosioned according to its schedule in time.
    /// </summary>
    public interface IActividadSuministrable : IConceptoExplosionableBase<DetalleSuministroActividad>, IEntidadConExplosionAjustable<DetalleSuministroActividad>
    {
        decimal CantidadProgramada { get; }

        DateTime FechaInicio { get; }

        DateTime FechaFin { get; }

        double Esfuerzo { get; }

        bool EstaProgramada { get; }

        /// <summary>
        /// Distributions are keyed by the start date of each period; the four dictionaries cover
        /// the same quantity at different granularities.
        /// </summary>
        IDictionary<DateTime, decimal> DistribucionDiaria { get; }

        IDictionary<DateTime, decimal> DistribucionSemanal { get; }

        IDictionary<DateTime, decimal> DistribucionQuincenal { get; }

        IDictionary<DateTime, decimal> DistribucionMensual { get; }

        decimal TotalCostoDirectoProgramado { get; }

        /// <summary>
        /// The Mn and Me suffixes split an amount into national and foreign currency.
        /// </summary>
        decimal TotalCostoDirectoProgramadoMn { get; }

        decimal TotalCostoDirectoProgramadoMe { get; }
    
        /// <summary>
        /// For the explosion by budget: the row's id, the grouping row it stands for, the
        /// supplies of the activities below it and, summed per resource, its own supply lines.
        /// </summary>
        int Id { get; }

        int? IdAgrupadorDerivado { get; }

        List<DetalleSuministroActividad> SuministrosConcepto { get; set; }

        List<DetalleSuministroActividad> Suministros { get; }

        IList<DetalleSuministroActividad> SuministrosConceptoDirecto { get; }

        decimal CapituloIVA { get; }

        decimal MontoBase { get; }
}
}
