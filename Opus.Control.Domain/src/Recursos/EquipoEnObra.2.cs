/*
 * Describes a piece of equipment hired for a site, with identifying data, contractor, hourly price
 * and hour counters. Planned use is kept per period in PeriodosUtilizado, which the constructor
 * creates empty so lookups and sums work on a fresh instance. A private helper derives the planned
 * hours and the number of periods to hire from that dictionary. It also carries an integer IdOdoo
 * alongside the entity's own Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex;
using JalreRex.Domain;
using JalreRex.Domain.Validator;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.PlaneacionDeEquipos;

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Representa un equipo para contratado para utilizarse en una empresa.
    /// </summary>
    public class EquipoEnObra : Entity, IOdooObject
    {
        /// <summary>
        /// Starts with an empty dictionary so PeriodosUtilizado is not null until something assigns
        /// it.
        /// </summary>
        public EquipoEnObra()
        {
            PeriodosUtilizado = new Dictionary<string, decimal>();
        }
        public virtual TipoEquipoEnObra TipoEquipoEnObra { get; set; }
        public virtual String Marca { get; set; }
        public virtual String Placa { get; set; }
        public virtual String Modelo { get; set; }
        public virtual String Serie { get; set; }
        public virtual String Capacidad { get; set; }

        /// <summary>
        /// Representa el recurso que puede asignarse al equipo.
        /// </summary>
        public virtual Recurso Recurso { get; set; }
        public virtual Contratista Contratista { get; set; }
        /// <summary>
        /// Stored as its own value rather than read from Contratista, so it can differ from
        /// Contratista.Nombre.
        /// </summary>
        public virtual String NombreContratista { get; set; }
        public virtual Decimal HorasContratadas { get; set; }
        public virtual Decimal HorasConsumidas { get; set; }
        /// <summary>
        /// Can be overwritten by SetPeriodosAContratarYHorasPlaneadas from the per-period hours.
        /// </summary>
        public virtual Decimal HorasPlaneadas { get; set; }
        public virtual Int32 PeriodosAContratar { get; set; }
        public virtual Int32 PeriodosContratados { get; set; }
        public virtual Decimal PrecioPorHora { get; set; }
        public virtual TipoDeMotorEquipo TipoDeMotorEquipo { get; set; }
        /// <summary>
        /// Diccionario con periodo(key) y las horas que se estima que uitlice en ese periodo(value)
        /// </summary>
        public virtual IDictionary<String, Decimal> PeriodosUtilizado { get; set; }
        public virtual DateTime FechaInicioUtilizacion { get; set; }
        public virtual DateTime FechaFinUtilizacion { get; set; }

        public virtual TipoControlEquipo TipoControlEquipo { get; set; }

        /// <summary>
        /// Sums the hours and counts the periods in PeriodosUtilizado. For example, {"P1": 8, "P2":
        /// 10} gives HorasPlaneadas 18 and PeriodosAContratar 2, and an empty dictionary gives 0
        /// and 0.
        /// </summary>
        private void SetPeriodosAContratarYHorasPlaneadas()
        {
            HorasPlaneadas = PeriodosUtilizado.Sum(v => v.Value);
            PeriodosAContratar = PeriodosUtilizado.Count;
        }


        /// <summary>
        /// Integer identifier kept apart from the entity's own Id.
        /// </summary>
        public virtual int IdOdoo { get; set; }


    }
}
