/*
 * Holds the equipment-usage plan for a Tarea. It stores the usage window, total and effective
 * hours, hours planned, remaining and assigned, a waiting-hours factor and the number of equipment
 * units. It is both a breakdown entity and an IComponente under a parent IDesglosable. Hours per
 * day go in DistribucionDiaria and hours per planning period in DistribucionDePlanificacion.
 */
namespace Opus.Control.Domain.PlaneacionDeEquipos
{
    using System;
    using System.Collections.Generic;
    using Comunes;
    using PlanDeEjecucion;

    public class PlaneacionDeEquipo : EntidadDesglosable, IComponente
    {
        /// <summary>
        /// Both distributions start as empty dictionaries, so callers can add entries without
        /// checking for null.
        /// </summary>
        public PlaneacionDeEquipo()
        {
            DistribucionDePlanificacion = new Dictionary<string, decimal>();
            DistribucionDiaria = new Dictionary<DateTime, decimal>();
        }

        public virtual Tarea Tarea { get; set; }

        public virtual DateTime FechaInicioUtilizacion { get; set; }

        public virtual DateTime FechaFinUtilizacion { get; set; }

        public virtual decimal TotalHoras { get; set; }

        public virtual decimal HorasEfectivas { get; set; }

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
