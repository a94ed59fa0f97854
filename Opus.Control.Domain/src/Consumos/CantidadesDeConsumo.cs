/*
 * Records a quantity used against a parent breakdown entity over a dated period, which starts out
 * weekly and stamped with the current time, and values that quantity through the parent.
 */
using System;

using JalreRex.Domain;


using Opus.Control.Domain.Comunes;

using Opus.Control.Domain.PlaneacionDeEquipos;


namespace Opus.Control.Domain.Consumos
{
    public class CantidadesDeConsumo : Entity, IOdooObject, IComponente
    {
        public CantidadesDeConsumo()
        {
            Fecha = DateTime.Now;
            FechaInicio = DateTime.Now;
            FechaFin = DateTime.Now;
            Periodo = TipoControlEquipo.Semanal;
        }

        public virtual IDesglosable EntidadPadre { get; set; }

        public virtual DateTime Fecha { get; set; }

        public virtual decimal Cantidad { get; set; }

        public virtual TipoControlEquipo Periodo { get; set; }

        public virtual DateTime FechaInicio { get; set; }

        public virtual DateTime FechaFin { get; set; }

        public virtual EstatusConsumo EstatusConsumo { get; set; }

        public virtual int PadreId => ((IEntityDTO)EntidadPadre).Id;

        /// <summary>
        /// Only a Consumo parent supplies a price; any other parent, or none, gives zero, so Total
        /// is zero too. For example, Cantidad 5 at a parent price of 12 gives a Total of 60.
        /// </summary>
        public virtual decimal Precio => (EntidadPadre as Consumo)?.Precio ?? decimal.Zero;

        public virtual decimal Total => Cantidad * Precio;

        #region IOdooObject Members

        public virtual int IdOdoo { get; set; }

        #endregion
    }
}
