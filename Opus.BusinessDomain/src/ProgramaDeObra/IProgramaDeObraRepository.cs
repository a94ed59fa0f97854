/*
 * Work-program repository over activities: loads a project's whole program or single activities by
 * oid, budget row or key, creates activities, links and interruptions, and navigates predecessors,
 * successors, children and all links.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using System;
using System.Collections.Generic;


namespace Opus.BusinessDomain.ProgramaDeObra
{
    public interface IProgramaDeObraRepository
    {
        /// <summary>
        /// Obtiene todo el programa de obra por proyecto
        /// </summary>
        /// <param name="proyecto">Proyecto</param>
        /// <returns>programa de obra</returns>
        IList<Actividad> ObtenerProgramaDeObra(ProyectoPropuesta proyecto);


        Actividad ObtenerActividad(int oid);

        /// <summary>
        /// The parent argument places the new activity in the hierarchy that
        /// ObtenerActividadesHijos reads back.
        /// </summary>
        Actividad CrearActividad(ProyectoPropuesta proyecto, RenglonDePresupuesto renglonPresupuesto, Actividad actividadPadre);

        /// <summary>
        /// Order matters: the first activity is the predecessor and the second the successor, so
        /// swapping them reverses the dependency.
        /// </summary>
        Vinculo CrearVinculo(Actividad actividadPredecesora, Actividad actividadSucesora, TipoDeVinculo tipo);

        IList<Actividad> ObtenerActividadesPredecesoras(Actividad actividad);

        IList<Actividad> ObtenerActividadesSucesoras(Actividad actividad);

        InterrupcionDeActividad CrearInterrupcionDeActividad(Actividad actividad, DateTime fechaInicio, DateTime fechaFin);

        Actividad ObtenerActividadPorRenglon(RenglonDePresupuesto renglonDePresupuesto);

        IList<Vinculo> ObtenerVinculos();

        Actividad ObtenerActividadPorClave(string clave);

        IList<Actividad> ObtenerActividadesHijos(Actividad actividad);
    }
}
