/*
 * Reads task components, task lists and resource components for contracts and tasks from the
 * project's unit of work. GetComponentes picks its query by the runtime type of the parent.
 * GetTareas and GetTareasSinSalidasCompletadas go through the contract's budget items and the
 * leaves of its task tree. GetComponentesRecurso reaches a requirement either from a task's parent
 * work order or from a contract, then keeps one resource type. The only state is the data context
 * passed to the constructor.
 */
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;
using System.Collections.Generic;
using System.Linq;
using Opus.Control.Domain.OrdenesDeTrabajo;

namespace Opus.Control.Domain.Implementation
{
    public class RepositorioComponenteTarea
    {
        private ProjectDataContext projectContext;

        public RepositorioComponenteTarea(ProjectDataContext context)
        {
            this.projectContext = context;
        }

        public IList<ComponenteTarea> GetComponentes(IDesglosable padre)
        {
            // Returns root components linked to the task or to its work order. Contracts get their
            // own components plus those of the tasks that follow their work-order tasks. Any other
            // parent returns null.
            if (padre is Tarea)
            {
                // ordenId is null when the task has no work order, and then only components tied
                // to the task itself can match.
                var ordenId = (padre as Tarea).OrdenDeTrabajo?.Id;
                return this.projectContext.UnitOfWork.GetAll<ComponenteTarea>().Where(c => c.PadreID == 0 &&
                (c.TareaExiste.Id == (padre as Tarea).Id || c.OrdenDeTrabajoExiste.Id == ordenId)).ToList();
            }
            if (padre is Contrato)
            {
                // These are view rows whose OrdenDeTrabajoPadreID equals the contract's ID. Their
                // SiguienteID values pick the extra task components.
                IList<VistaTarea> ids = this.projectContext.UnitOfWork.GetAll<VistaTarea>().Where(d => (d.OrdenDeTrabajoPadreID == padre.Id)).ToList();

                // The result is sorted by ID, so callers get the components in a stable order.
                IList<ComponenteTarea> compenenteTareaUsado = this.projectContext.UnitOfWork.GetAll<ComponenteTarea>().Where(c =>
                    (c.ContratoExiste.Id == padre.Id) ||
                    ids.Select(d => d.SiguienteID).Contains(c.TareaExiste.Id))
                    .OrderBy(o => o.ID).ToList();

                return compenenteTareaUsado;

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Collects the tasks assigned to each budget item of the contract, then goes through the
        /// leaves of its task tree.
        /// </summary>
        public IList<Tarea> GetTareas(Contrato padre)
        {
            ISet<Tarea> tareasNecesarias = new HashSet<Tarea>();

            foreach (Partida partida in padre.PartidasDePresupuesto)
            {
                tareasNecesarias.UnionWith(padre.Desglose.TareasAsignadas(partida));
            }

            // Each required leaf is output as it is. For example, [A, B*, C*] gives [A, B,
            // C].
            IList<Tarea> hojas = padre.arbolDeTareas.Hojas;
            IList<Tarea> hojasOutput = new List<Tarea>();

            foreach (Tarea hoja in hojas)
            {
                if (tareasNecesarias.Contains(hoja))
                {
                    hojasOutput.Add(hoja);
                }
                else
                {
                    hojasOutput.Add(hoja);
                }
            }
            return hojasOutput;
        }

        public IList<Tarea> GetTareasSinSalidasCompletadas(Contrato padre)
        {
            ISet<Tarea> tareasNecesarias = new HashSet<Tarea>();

            // Only items whose warehouse state is not completed require tasks here.
            foreach (Partida partida in padre.PartidasDePresupuesto.Where(p => !p.EstadoDeBodega.Completado))
            {
                tareasNecesarias.UnionWith(padre.Desglose.TareasAsignadas(partida));
            }

            // Completed leaves stay only when an incomplete item still needs them.
            IList<Tarea> hojas = padre.arbolDeTareas.Hojas.Where(t => t.EstatusDeProduccion != EstatusDeProduccion.Completada || tareasNecesarias.Contains(t)).ToList();
            IList<Tarea> hojasOutput = new List<Tarea>();

            // The output keeps the order of the filtered leaves.
            foreach (Tarea hoja in hojas)
            {
                if (tareasNecesarias.Contains(hoja))
                {
                    hojasOutput.Add(hoja);
                }
                else
                {
                    hojasOutput.Add(hoja);
                }
            }
            return hojasOutput;
        }

        public IList<ComponenteRecurso> GetComponentesRecurso(Tarea tarea, TipoRecurso tipo)
        {
            // A null task gives an empty list, but a missing requirement gives null.
            if (tarea == null) return new List<ComponenteRecurso>();
            // The requirement comes from the parent order of the task's work order. A missing link
            // anywhere in that chain gives null.
            var componentesRecurso = (tarea.OrdenDeTrabajo?.OrdenPadre?.Requerimiento != null) ?
                this.projectContext.UnitOfWork.GetAll<ComponenteRecurso>()
                    .Where(c => c.Padre.ID == tarea.OrdenDeTrabajo.OrdenPadre.Requerimiento.Id).ToList() :
                    null;
            return componentesRecurso?.Where(c => c.Tipo == tipo).ToList();
        }

        /// <summary>
        /// A null contract, or one without a requirement, gives null rather than an empty list.
        /// </summary>
        public IList<ComponenteRecurso> GetComponentesRecurso(Contrato contrato, TipoRecurso tipo)
        {
            var componentesRecurso = (contrato?.Requerimiento != null) ?
                this.projectContext.UnitOfWork.GetAll<ComponenteRecurso>()
                .Where(c => c.Padre.ID == contrato.Requerimiento.Id).ToList() : null;
            return componentesRecurso?.Where(c => c.Tipo == tipo).ToList();
        }

        /// <summary>
        /// An empty ID list gives an empty result.
        /// </summary>
        public IList<VistaTarea> GetTareasModificadas(List<int> idslist)
        {
            return this.projectContext.UnitOfWork.GetAll<VistaTarea>().Where(d => idslist.Contains(d.ID)).ToList();
        }

        public IList<ComponenteTarea> GetComponentesTarea(Tarea tarea)
        {
            // The ID query is deferred until ToList is called on the next line.
            var idList = this.projectContext.UnitOfWork.GetAll<ComponenteTarea>().Where(t => t.TareaExiste.Id == tarea.Id).Select(t => t.Id);
            var filtroProps0 = new Property() { Name = "Padre", Value = null };
            var filtroProps1 = new Property() { Name = "Id", Value = idList.ToList() };
            var filtro = new IFilter[] {new Filter(filtroProps0
                ){Comparison = Comparison.Less },new Filter(filtroProps1
                ){Comparison = Comparison.Greater } };
            return this.projectContext.UnitOfWork.GetAll<ComponenteTarea>(filtro).ToList();
        }

        public IList<ComponenteTarea> GetComponentesContratoTarea()
        {
            // Root components of type Tarea only.
            return this.projectContext.UnitOfWork.GetAll<ComponenteTarea>().Where(t => t.PadreID == 0 && t.Tipo == ComponenteContratoTareaTipo.Tarea).ToList();
        }
    }
}
