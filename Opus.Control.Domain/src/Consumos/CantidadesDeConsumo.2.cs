/*
 * Holds one dated consumption quantity with its period, date range and status, tied to a parent
 * IDesglosable. It also serves as an IComponente and carries the IdOdoo identifier from
 * IOdooObject.
 */
using System;
using JalreRex.Domain;
using Opus.Control.Domain.PlaneacionDeEquipos;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Consumos
{
    public class CantidadesDeConsumo : Entity, IOdooObject, IComponente
    {
        #region Propiedades

        public virtual IDesglosable EntidadPadre { get; set; }
        public virtual DateTime Fecha { get; set; }
        public virtual decimal Cantidad { get; set; }
        public virtual TipoControlEquipo Periodo { get; set; }
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaFin { get; set; }
        public virtual EstatusConsumo EstatusConsumo { get; set; }

        #endregion

        #region Propiedades de IComponente

        /// <summary>
        /// These have no setter, and this class has no constructor, so they read as zero unless a
        /// derived type overrides them.
        /// </summary>
        public virtual int PadreId { get; }
        public virtual decimal Precio { get; }
        public virtual decimal Total { get; }

        #endregion

        #region Propiedades de IOdooObject

        public virtual int IdOdoo { get; set; }

        #endregion
    }
}
