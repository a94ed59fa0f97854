using System.Collections.Generic;
using System.Linq;
using JalreRex.Domain;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    /// Determina si los totales son de ese controlador
    /// </summary>
    public static class CalculaTotales<T> where T : IEntityDTO
    {
        /// <summary>
        /// Limpia la lista de totales para que solo se muestren los que son de los controladores soportados.
        /// </summary>
        public static void CleanListTotal(IList<TotalTipoRecurso> totales)
        {
            // Walks backwards so RemoveAt does not shift the indices still to be visited.
            for (int i = totales.Count - 1; i >= 0; i--)
            {
                if (!ValidadorTipoControlador.IsResourcesControllerValid(totales[i].Name))
                {
                    totales.RemoveAt(i);
                }
                else
                {
                    // Entries that survive get their Tipo derived from their controller name,
                    // which CalculateTotals relies on for filtering.
                    totales[i].Tipo = ValidadorTipoControlador.GetTypeResourceByController(totales[i].Name);
                }
            }
        }

        /// <summary>
        /// Calcula los totales para cada uno de los recursos que esten en el plan de ejecución
        /// </summary>
        public static void CalculateTotals(IList<TotalTipoRecurso> totales, List<T> items)
        {
            // Every item is cast to VistaComponenteRecurso, so any item of another type throws
            // InvalidCastException despite the generic T.
            foreach (var total in totales)
            {
                // A Generico total sums all items regardless of resource type; the others sum only
                // items of their own type.
                if (total.Tipo == TipoRecurso.Generico)
                {
                    // An empty item list yields zero for Importe, Cantidad and Total, since Sum
                    // over no elements returns 0.
                    total.Importe = items.Cast<VistaComponenteRecurso>().Sum(comp => comp.CostoPlaneacion);
                    total.Cantidad = items.Cast<VistaComponenteRecurso>().Sum(comp => comp.Cantidad);
                    total.Total = items.Cast<VistaComponenteRecurso>().Sum(comp => comp.Total);
                }
                else
                {
                    total.Importe = items.Cast<VistaComponenteRecurso>()
                                         .Where(comp => comp.TipoRecurso == total.Tipo)
                                         .Sum(sum => sum.CostoPlaneacion);
                    total.Cantidad = items.Cast<VistaComponenteRecurso>()
                                          .Where(comp => comp.TipoRecurso == total.Tipo)
                                          .Sum(sum => sum.Cantidad);
                    total.Total = items.Cast<VistaComponenteRecurso>()
                                       .Where(comp => comp.TipoRecurso == total.Tipo)
                                       .Sum(sum => sum.Total);
                }
            }
        }
    }
}
