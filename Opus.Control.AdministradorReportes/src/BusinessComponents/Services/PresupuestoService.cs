/*
 * Selects plan-of-execution rows up to a given level and, separately, the ancestor rows needed to
 * show them in a hierarchy. The first overload loads every task from the repository inside a
 * session and hands them to the second, which filters, queries ancestor ids and returns both
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using Castle.Windsor;
using JalreRex.Domain;
using JalreRex.Gui;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Implementation;


namespace Opus.BusinessComponents.Services
{
    public partial class PresupuestoService
    {
        /// <summary>
        /// Convenience entry point: the repository read needs an open session, so the full task
        /// list is fetched here before delegating.
        /// </summary>
        public static (IList<Tarea> renglonesFiltrados, IList<Tarea> renglonesAgrupadores)
            ObtenAgrupadoresPorNivel(ProjectContext projectContext, int maxNivel)
        {
            using (projectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                return ObtenAgrupadoresPorNivel(
                    new RepositorioPlanDeEjecucion(projectContext.ProjectDataContext).ObtenerTodasLasTareas(),
                    projectContext,
                    maxNivel);
            }
        }
        public static (IList<Tarea> renglonesFiltrados, IList<Tarea> renglonesAgrupadores)
            ObtenAgrupadoresPorNivel(
                IList<Tarea> allRenglones,
                ProjectContext projectContext,
                int maxNivel)
        {
            using (projectContext.ProjectDataContext.SessionProvider.OpenSession())
            {

                var repo = new RepositorioPlanDeEjecucion(projectContext.ProjectDataContext);
                // Keeps tasks at or below maxNivel, plus groupers at or below maxNivel whose
                // parent has at least one direct task child; && binds tighter than ||, so the
                // level test applies to each branch.
                var renglonesFiltrados = allRenglones
                    .Where(renglon => renglon.Nivel <= maxNivel && renglon.Tipo == TipoRenglon.Tarea ||
                                      (renglon.Tipo == TipoRenglon.Agrupador &&
                                       renglon.RenglonPadre.RenglonesHijos.Any(r =>
                                           r.Tipo == TipoRenglon.Tarea) && renglon.Nivel <= maxNivel))
                    .ToList();

                // Without any task left, there is nothing to group and both results are empty.
                if (renglonesFiltrados.Any(a => a.Tipo == TipoRenglon.Tarea))
                {
                    // Collects the parent Oid of each kept task. If task T at level 2 sits under
                    // grouper A at level 1 and A also passed the filter, A is dropped on the next
                    // step.
                    var renglonesAgrupadores2 = renglonesFiltrados
                        .Where(agrupador => agrupador.Nivel <= maxNivel && agrupador.Tipo == TipoRenglon.Tarea)
                        .Select(agrupador => agrupador.RenglonPadre.Oid).ToList();
                    renglonesFiltrados = renglonesFiltrados.Where(a => !renglonesAgrupadores2.Contains(a.Oid)).ToList();
                    var renglonesAgrupadores = renglonesFiltrados.Select(a => a.Oid);

                    // Ancestor ids are resolved from the remaining rows' Oids; ids already loaded
                    // are skipped so only missing ones are queried.
                    var idPadres = repo.ObtenerIdsEnJerarquiaSuperior(
                        renglonesAgrupadores.ToArray());

                    var idsParaConsultar = new List<int>();
                    foreach (var id in idPadres)
                    if (!renglonesAgrupadores.Contains(id))
                    {
                       idsParaConsultar.Add(id);
                    }

                    var tareasPadresTemp = repo.ObtenerTareasPorId(idsParaConsultar.ToArray());
                    // Union removes duplicates between the kept rows and the fetched ancestors.
                    var tareasPadres = renglonesFiltrados.Union(tareasPadresTemp).ToList();

                    // When no root row came back, the parent of the first level-0 row in the full
                    // list is added so the hierarchy has a top.
                    if (!tareasPadres.Any(r => r.Tipo == TipoRenglon.Raiz))
                    {
                        var tareaConIdCero =
                            allRenglones.FirstOrDefault(r => r.Nivel == 0);
                        
                        if (tareaConIdCero != null)
                        {
                            tareasPadres.Add(tareaConIdCero.RenglonPadre);
                        }
                    }
                    return (renglonesFiltrados, tareasPadres);
                }
                
                return (new List<Tarea>(), new List<Tarea>());
                
            }
            
            
        }
    }
}
