/*
 * Builds a new detail of the requested type from an existing supply detail. It copies the decimals
 * info, resource, dates, effort and scheduled flag, and gives both amounts new Monto instances.
 * The activity is carried over only when the new detail and the source are both activity details.
 * The type needs a public parameterless constructor, because the instance is made with
 * Activator.CreateInstance.
 */
using System;
using Opus.BusinessDomain.ExplosionDeInsumos;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos.Helpers
{
    /// <summary>
    /// Creates the accumulating detail of a supply: same resource, activity, dates and decimals, with no
    /// amounts yet.
    /// </summary>
    public static class DomainFactory
    {
        public static T GetInstance<T>(DetalleSuministro origen) where T : DetalleSuministro
        {
            var detalle = Activator.CreateInstance<T>();
            detalle.DecInfo = origen.DecInfo;
            detalle.RecursoExplosionable = origen.RecursoExplosionable;
            detalle.FechaInicio = origen.FechaInicio;
            detalle.FechaFin = origen.FechaFin;
            detalle.Esfuerzo = origen.Esfuerzo;
            detalle.EstaProgramada = origen.EstaProgramada;
            detalle.ImporteMTsCal = new Monto();
            detalle.ImporteUCal = new Monto();
            // The as-cast succeeds only when T is DetalleSuministroActividad or derives from it.
            var actividad = detalle as DetalleSuministroActividad;
            if (actividad != null && origen is DetalleSuministroActividad)
            {
                actividad.ConceptoExplosionable = ((DetalleSuministroActividad)origen).ConceptoExplosionable;
            }
            return detalle;
        }
    }
}
