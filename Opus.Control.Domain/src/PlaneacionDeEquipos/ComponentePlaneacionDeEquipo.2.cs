/*
 * Holds one equipment item's share of a breakdown: the EquipoEnObra it uses, its parent
 * IDesglosable, an hour cap, hours consumed and a usage date range, with no logic of its own.
 */
namespace Opus.Control.Domain.PlaneacionDeEquipos
{
    using System;
    using System.Collections.Generic;
    using Opus.Control.Domain.Comunes;
    using Opus.Control.Domain.Recursos;
    using Opus.Control.Domain.Recursos.Comunes;

    public class ComponentePlaneacionDeEquipo : EntidadDesglosable, IComponente
    {
        public virtual EquipoEnObra EquipoEnObra { get; set; }

        /// <summary>
        /// Stored exactly as set; nothing here keeps HorasConsumidas at or below HorasTope.
        /// </summary>
        public virtual decimal HorasTope { get; set; }

        public virtual decimal HorasConsumidas { get; set; }

        public virtual IDesglosable EntidadPadre { get; set; }

        public virtual IDictionary<string, decimal> DistribucionDePlanificacion { get; set; }

        public virtual DateTime FechaInicioUtilizacion { get; set; }

        public virtual DateTime FechaFinUtilizacion { get; set; }
    }
}
