/*
 * Internal data holder for one interruption: its Oid, the RenglonDePresupuestoId it belongs to,
 * when it starts and how long it lasts.
 */
using System;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// Clase que representa una interrupción
    /// </summary>
    internal class Interrupcion
    {
        #region Public properties
        public virtual int Oid { get; set; }

        public virtual int RenglonDePresupuestoId { get; set; }
        public virtual DateTime InterrupcionFechaInicio { get; set; }
        public virtual TimeSpan InterrupcionDuracion { get; set; }

        #endregion
    }
}
