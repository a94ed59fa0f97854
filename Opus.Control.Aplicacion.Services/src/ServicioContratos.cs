/*
 * Fills the contracted and pending quantity and amount of a task whose origin is a contractor and
 * not manual, by summing its components after rounding each one.
 */
using System.Collections.Generic;
using System.Linq;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using NHibernate;
using JalreRex.Domain;
using System;
using JalreRex.Commons;
using Opus.Commons;

namespace Opus.Control.Aplicacion.Services
{
    public class ServicioContratos
    {
        public void CalcularTotalesEnTareaContratados(Tarea tarea, IEnumerable<ComponenteTarea> componentesTareas)
        {
            if (tarea.TipoDeOrigen != TipoDeOrigen.Contratista) return;
            if (tarea.Origen == OrigenTarea.Manual) return;
            
            int cantidadDec = DecimalFromName.DecimalsInName(tarea.Nombre);
            int importeDec = DecimalFromName.DecimalsInName(tarea.Nombre, 10);
            // Each component is rounded before the sum, using decimal counts that DecimalFromName
            // takes from the task name. With 2 decimals, components 30.456 and 20.004 give 30.46 +
            // 20.00 = 50.46, and a CantidadAConstruir of 100 leaves 49.54 pending. An empty
            // component list gives totals of 0, so the pending values equal the full planned ones.
            tarea.CantidadContratada = componentesTareas.Sum(t => Math.Round(t.Cantidad, cantidadDec));
            tarea.ImporteContratado = componentesTareas.Sum(t => Math.Round(t.Importe, importeDec));

            tarea.CantidadPendienteAContratar = tarea.CantidadAConstruir - tarea.CantidadContratada;
            tarea.ImportePendienteAContratar = tarea.ImporteCatalogado - tarea.ImporteContratado;
        }
    }
}
