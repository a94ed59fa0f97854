/*
 * Describes how one Tarea uses equipment over a date range: hour totals, a per-day distribution
 * keyed by DateTime, another keyed by string, a period count and an equipment count. Every member
 * is a plain settable property, so each total and distribution here has to be filled in by
 * whatever code sets it.
 */
namespace Opus.Control.Domain.PlaneacionDeEquipos
{
    using System;
    using System.Collections.Generic;
    using Opus.Control.Domain.Comunes;
    using Opus.Control.Domain.PlanDeEjecucion;
    using Opus.Control.Domain.Recursos;
    using Opus.Control.Domain.Recursos.Comunes;

    public class PlaneacionDeEquipo : EntidadDesglosable, IComponente
    {
        public virtual Tarea Tarea { get; set; }

        public virtual DateTime FechaInicioUtilizacion { get; set; }

        public virtual DateTime FechaFinUtilizacion { get; set; }

        public virtual decimal TotalHoras { get; set; }

        public virtual decimal HorasEfectivas { get; set; }

        /// <summary>
        /// Keyed by the full DateTime, so two keys on the same day with different time parts are
        /// separate entries.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionDiaria { get; set; }

        public virtual IDictionary<string, decimal> DistribucionDePlanificacion { get; set; }

        public virtual int NumeroDePeriodos { get; set; }

        public virtual decimal TotalHorasPlanificadas { get; set; }

        public virtual decimal HorasRemanentes { get; set; }

        public virtual decimal FactorHorasEnEspera { get; set; }

        public virtual decimal TotalHorasAsignadas { get; set; }

        public virtual int NumeroDeEquipos { get; set; }

        public virtual IDesglosable EntidadPadre { get; set; }
    }
}
