/*
 * Holds planning data for one piece of equipment on site: an hours cap, the hours consumed, a
 * usage date range and a link to its parent breakdown entity. It has no logic of its own.
 */
namespace Opus.Control.Domain.PlaneacionDeEquipos
{
    using System;
    using System.Collections.Generic;
    using Opus.Control.Domain.Comunes;
    using Opus.Control.Domain.Recursos;


    public class ComponentePlaneacionDeEquipo : EntidadDesglosable, IComponente
    {
        public virtual EquipoEnObra EquipoEnObra { get; set; }
        public virtual decimal HorasTope { get; set; }
        public virtual decimal HorasConsumidas { get; set; }
        public virtual IDesglosable EntidadPadre { get; set; }

        /// <summary>
        /// Maps string keys to planned decimal amounts. It starts null because the constructor
        /// leaves it unset.
        /// </summary>
        public virtual IDictionary<string, decimal> DistribucionDePlanificacion { get; set; }

        public virtual DateTime FechaInicioUtilizacion { get; set; }
        public virtual DateTime FechaFinUtilizacion { get; set; }

        #region Constructor
        public ComponentePlaneacionDeEquipo()
        {
        }
        #endregion
    }
}
