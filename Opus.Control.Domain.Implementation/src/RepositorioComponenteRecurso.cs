/*
 * Queries VistaComponenteRecurso views through the project's unit of work. It can look them up by
 * parent ID and type, by a resource, by type alone, or by which views refer to changed resource
 * IDs. For a subcontract, the lookup by resource goes through the resource's contract components.
 * Each method starts from GetAll and filters with LINQ.
 */
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.Domain.Implementation
{
    public class RepositorioComponenteRecurso
    {
        private readonly ProjectDataContext projectContext;

        public RepositorioComponenteRecurso(ProjectDataContext context)
        {
            this.projectContext = context;
        }

        /// <summary>
        /// The default, TipoRecurso.Ninguno, means that leaving out tipo matches only views stored
        /// with that type.
        /// </summary>
        public IList<VistaComponenteRecurso> GetComponentes(int parentId, TipoRecurso tipo = TipoRecurso.Ninguno)
        {
            return this.projectContext.UnitOfWork
                .GetAll<VistaComponenteRecurso>()
                .Where(c => c.PadreID == parentId && c.Tipo == tipo).ToList();
        }

        public IList<VistaComponenteRecurso> GetComponentes(Recurso pRecurso)
        {
            switch (pRecurso.Tipo)
            {
                // For a subcontract, first takes the ComponenteID of the contract views whose ID
                // is the resource's Id. It then returns the subcontract views whose parent is one
                // of those components.
                case TipoRecurso.Subcontrato:
                    // contratoIds is not built into a list here; it is enumerated when the next
                    // query runs.
                    var contratoIds = this.projectContext.UnitOfWork.GetAll<VistaComponenteRecurso>().Where(c => c.ID == pRecurso.Id && c.Tipo == TipoRecurso.Contrato).Select(x => x.ComponenteID);
                    return this.projectContext.UnitOfWork.GetAll<VistaComponenteRecurso>().Where(c => contratoIds.Contains(c.PadreID) && c.Tipo == pRecurso.Tipo).ToList();
                default:
                    return this.projectContext.UnitOfWork.GetAll<VistaComponenteRecurso>().Where(c => c.PadreID == pRecurso.Id && c.Tipo == pRecurso.Tipo).ToList();
            }
        }

        /// <summary>
        /// For each view, adds its ID once for every entry of list that appears among the view's
        /// IDs of the requested type. For any other type, every view is added once per list entry.
        /// The final filter returns each matching view only once. For example, with type Insumo and
        /// list [3, 7], a view whose insumo IDs are [7, 9] is returned. An empty list always gives
        /// an empty result.
        /// </summary>
        public IList<VistaComponenteRecurso> GetChangedComponentes(TipoRecurso type, List<int> list)
        {// la forma por id de la tarea enel neg
            var componentes = this.projectContext.UnitOfWork.GetAll<VistaComponenteRecurso>().ToList();
            var modificados = new List<int>();

            foreach (var componenteRecurso in componentes)
            {
                var listaC = componenteRecurso.ObtenerIdes(TipoRecurso.Contratista);
                var listaI = componenteRecurso.ObtenerIdes(TipoRecurso.Insumo);
                var listaCP = componenteRecurso.ObtenerIdes(TipoRecurso.Partida);
                var listaMO = componenteRecurso.ObtenerIdes(TipoRecurso.ManoDeObra);
                var listaE = componenteRecurso.ObtenerIdes(TipoRecurso.Equipo);

                foreach (var id in list)
                {
                    var list1 = new List<int>();

                    switch (type)
                    {
                        case TipoRecurso.Insumo:
                            list1.Add(id);
                            if (listaI.Intersect(list1).Count() > 0)
                                modificados.Add(componenteRecurso.ID);
                            break;
                        case TipoRecurso.Contratista:
                            list1.Add(id);
                            if (listaC.Intersect(list1).Count() > 0)
                                modificados.Add(componenteRecurso.ID);
                            break;
                        case TipoRecurso.Partida:
                            list1.Add(id);
                            if (listaCP.Intersect(list1).Count() > 0)
                                modificados.Add(componenteRecurso.ID);
                            break;
                        case TipoRecurso.ManoDeObra:
                            list1.Add(id);
                            if (listaMO.Intersect(list1).Count() > 0)
                                modificados.Add(componenteRecurso.ID);
                            break;
                        case TipoRecurso.Equipo:
                            list1.Add(id);
                            if (listaE.Intersect(list1).Count() > 0)
                                modificados.Add(componenteRecurso.ID);
                            break;
                        default:
                            modificados.Add(componenteRecurso.ID);
                            break;
                    }
                }
            }

            return componentes.Where(c => modificados.Contains(c.ID)).ToList();
        }

        /// <summary>
        /// Fetches all views again for each ID in list and keeps those whose IDs of the given type
        /// include it. A view that matches several IDs is added once per match, so it can appear
        /// more than once.
        /// </summary>
        public IList<VistaComponenteRecurso> GetChangedComponentsByResource(TipoRecurso tipo, List<int> list)
        {// la forma por id de la tarea enel neg
            var componentes = new List<VistaComponenteRecurso>();
            foreach (var id in list)
            {
                var result = this.projectContext.UnitOfWork.GetAll<VistaComponenteRecurso>().Where(v=>v.ObtenerIdes(tipo).Contains(id)).ToList();
                if (result.Count > 0) componentes.AddRange(result);
            }
            return componentes;
        }

        /// <summary>
        /// Returns every view of the given type, whatever its parent.
        /// </summary>
        public IList<VistaComponenteRecurso> GetComponentes(TipoRecurso tipo)
        {
            return this.projectContext.UnitOfWork
                .GetAll<VistaComponenteRecurso>()
                .Where(c => c.Tipo == tipo).ToList();
        }
    }
}
