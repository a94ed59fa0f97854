/*
 * Recomputes a project plan held in a ProjectDataContext: each task concept regenerates its work
 * program, tasks recalculate their costs, grouping tasks rebuild their totals, and common services
 * are recalculated at the end. The public entry points load components, component-task links,
 * tasks and concepts, then run these steps in a fixed order, because later steps read values
 * written by earlier ones. Recalcular covers every task, RecalcularUno covers one non-grouping
 * task and then all grouping totals, and CalcularSoloDistribuciones attaches stored work programs
 * before recalculating. Each public method sets the programaDeObraService field before the helpers
 * use it.
 */
namespace Opus.Control.Aplicacion.Services.Recalculo
{
    using NHibernate;
    using Gantt;
    using Control.Commons;
    using Control.Domain.Comunes;
    using Control.Domain.Contratos;
    using Control.Domain.Implementation;
    using Control.Domain.PlanDeEjecucion;
    using Control.Domain.Recursos;
    using System.Collections.Generic;
    using System.Linq;
    using JalreRex.Data;
    using JalreRex.Domain;
    using Model = Control.Model;

    public class RecalculoPlan : IRecalcularStrategy
    {
        /// <summary>
        /// Created anew at the start of every public method; its GeneraProgramaDeObraByConcepto is
        /// handed to each concept as the program generator callback.
        /// </summary>
        private ProgramaDeObraService programaDeObraService;
        private Schedule schedule;

        public RecalculoPlan(Schedule schedule)
        {
            this.schedule = schedule;
        }

        public void Recalcular(ProjectDataContext dataContext)
        {
            programaDeObraService = new ProgramaDeObraService();
            var session = dataContext.GetSession();
            var componentes = dataContext.All<ComponenteRecurso>();
            var componentesTareas = dataContext.All<ComponenteTarea>(i => true).ToList();
            var tareas = dataContext.All<Tarea>(c => true).ToList();

            var conceptos = dataContext.All<TareaConcepto>(c => true).ToList();
            conceptos.ForEach(concepto =>
            {
                // Stays empty when the concept has neither a resource programming nor a plan
                // concept, so NmOrden is cleared in that case.
                string nombreConcepto = string.Empty;

                if (concepto.ProgramacionRecurso != null)
                    nombreConcepto = concepto.ProgramacionRecurso.Nombre;

                // Checked after the resource programming, so the plan concept's name wins when
                // both are present.
                if (concepto.ConceptoPlan != null)
                    nombreConcepto = concepto.ConceptoPlan.Nombre;

                if (concepto is Model.Tareas.TareaMaterial)
                    ((Model.Tareas.TareaMaterial)concepto).SetPescioProgramacionConDatosMatavia((Model.Tareas.TareaMaterial)concepto);

                // Runs after the material data is set and before the MCP calculation, so
                // SetCalculoTareaMCP works on a concept whose program has already been
                // regenerated.
                concepto.GeneraProgramaDeObra(programaDeObraService.GeneraProgramaDeObraByConcepto);
                concepto.NmOrden = nombreConcepto;

                if (concepto is Model.Tareas.TareaMCP)
                    ((Model.Tareas.TareaMCP)concepto).SetCalculoTareaMCP();
            });

            // Before any cost work, each task on each level gets its child list rebuilt from the
            // tasks whose Padre is that task, wrapped in Registro records that carry their Lcks.
            tareas.RecalcularNivelesDependientes(tareasHermanas => tareasHermanas.SafeForEach(tareaHermana =>
                tareaHermana.EnlazarTareasHijas(tareas.Where(x => x.Padre == tareaHermana).ToList()?.Select(t => new Registro<Tarea> { Entidad = t, Lcks = t.Lcks }).ToList())));

            // Grouping tasks are recalculated before leaf tasks; grouping totals are then rebuilt
            // from those results, and common services are computed last.
            RecalcularTareas(tareas.Where(t => t.EsAgrupador).ToList(), componentes.ToList(), conceptos, componentesTareas);
            RecalcularTareas(tareas.Where(t => !t.EsAgrupador).ToList(), componentes.ToList(), conceptos, componentesTareas);
            CalcularTotalesAgrupadores(tareas);
            SetServiciosAdicionales(dataContext);
        }

        public void RecalcularUno(ProjectDataContext dataContext, int id)
        {
            programaDeObraService = new ProgramaDeObraService();
            var session = dataContext.GetSession();
            var componentes = dataContext.All<ComponenteRecurso>();
            var componentesTareas = dataContext.All<ComponenteTarea>(t => true).ToList();
            var tareas = dataContext.All<Tarea>(x => true).ToList();
            var conceptos = dataContext.All<TareaConcepto>(x => true).ToList();

            conceptos.ForEach(concepto =>
            {
                string nombreConcepto = string.Empty;

                if (concepto.ProgramacionRecurso != null)
                    nombreConcepto = concepto.ProgramacionRecurso.Nombre;

                if (concepto.ConceptoPlan != null)
                    nombreConcepto = concepto.ConceptoPlan.Nombre;

                if (concepto is Model.Tareas.TareaMaterial)
                    ((Model.Tareas.TareaMaterial)concepto).SetPescioProgramacionConDatosMatavia((Model.Tareas.TareaMaterial)concepto);

                concepto.GeneraProgramaDeObra(programaDeObraService.GeneraProgramaDeObraByConcepto);
                concepto.NmOrden = nombreConcepto;

                if (concepto is Model.Tareas.TareaMCP)
                    ((Model.Tareas.TareaMCP)concepto).SetCalculoTareaMCP();
            });

            // First throws when no non-grouping task has this id, so the id of a grouping task
            // cannot be recalculated through this method.
            var tarea = tareas.Where(t => t.Id == id && !t.EsAgrupador).First();

            // The parent's children are relinked from every task that shares that parent, the
            // target included, so later roll-ups see the full sibling set.
            if (tarea.Padre != null)
            {
                var tareasHermanas = tareas.Where(x => x.Padre == tarea.Padre).ToList();
                var registrosTareas = new List<Registro<Tarea>>();

                tareasHermanas.ForEach(hermanaTarea =>
                {
                    var registroTarea = new Registro<Tarea>() { Entidad = hermanaTarea, Lcks = hermanaTarea.Lcks };
                    registrosTareas.Add(registroTarea);
                });

                tarea.Padre.EnlazarTareasHijas(registrosTareas);
            }

            // Only this task's costs are recalculated, but the grouping totals are then rebuilt
            // over all tasks.
            RecalcularTareas(tareas.Where(t => t.Id == id).ToList(), componentes.ToList(), conceptos, componentesTareas);
            
            CalcularTotalesAgrupadores(tareas);
            SetServiciosAdicionales((ProjectDataContext)dataContext);
        }

        /// <summary>
        /// For each task, amortization is adjusted first. The costs of every component linked to
        /// the task through componentesTareas are computed next. The cash flow is then reset before
        /// the sale-value cost adjustment and the task calculation run.
        /// </summary>
        private void RecalcularTareas(List<Tarea> tareas, List<ComponenteRecurso> componentes, List<TareaConcepto> conceptos, List<ComponenteTarea> componentesTareas)
        {
            tareas.SafeForEach(tarea =>
            {
                tarea.ReCalculoAmortizacionEnRelacionMontoACostoMaximo();

                componentesTareas.Where(ct => ct.Tarea == tarea).ToList()
                    .SafeForEach(componenteTarea => componenteTarea.Componente.CalculateComponenteCostos());
                
                tarea.ResetFlujoCaja();
                
                tarea.RecalculoCostosEnRelacionAValorVenta();
                tarea.CalcularTarea();
            });
        }
        
        /// <summary>
        /// The CBSR totals and valuation amounts are zeroed on every task passed in. Only grouping
        /// tasks with a positive CargaTrabajoReal are then recomputed, so groupers without real
        /// workload keep zero totals.
        /// </summary>
        private void CalcularTotalesAgrupadores(List<Tarea> tareas)
        {
            tareas.SafeForEach(r =>
            {
                r.CBSRValorTotCopCostoSinIgv = 0;
                r.CBSRValorTotCopCostoConIgv = 0;
                r.CBSRValorTotCopPresupuestoDirectoSinIgv = 0;
                r.CBSRValorTotCopPresupuestoDirectoConIgv = 0;
                r.CBSRValorConIgv = 0;
                r.CBSRValorIgv = 0;
                r.CBSRValorSinIgv = 0;
                r.CBSRReserva = 0;
                r.CBSROtrosGastos = 0;
                r.CBSRCostoIndirecto = 0;
                r.CBSRCostoDirecto = 0;
                r.CBSRGastosGenerales = 0;
                r.CBSRUtilidad = 0;
                r.MedicionContratoValorizado = 0d;
                r.AmortizacionMontoFacturadoSinIgv = 0d;
                r.AmortizacionMontoFacturadoConIgv = 0d;
                r.MedicionContratoRetencionEnValorizacion = 0d;
                r.MedicionContratoValorizadoReconocido = 0m;
            });

            var agrupadores = tareas.Where(t => t.EsAgrupador && t.CargaTrabajoReal > 0).ToList();
            
            agrupadores.SafeForEach(r =>
            {
                r.CierreTarea();
                r.ReCalculoAmortizacionEnRelacionMontoACostoMaximo();
                r.RecalculoCostosEnRelacionAValorVenta();
            });

            // Level of the first grouping task with no parent; if there is no root grouper,
            // FirstOrDefault yields the default value and the level filters below match only
            // groupers at that value.
            var nivel = agrupadores.Where(t => t.IdPadre == null).Select(tarea => tarea.NivelCalculo).FirstOrDefault();
            bool cantidadesEnAgrupadores = false;
            agrupadores.SafeForEach(a =>
            {
                // Quantities are not carried into groupers on this pass, since
                // cantidadesEnAgrupadores stays false throughout.
                a.RecalcularMontosSubirHastaRaiz(cantidadesEnAgrupadores);

                // Copies VReconocerMdo from the first child that is itself an active grouper;
                // otherwise the grouper keeps its own value.
                var mhijos = a.Hijos.Where(h => h.EsAgrupador && h.CargaTrabajoReal > 0).FirstOrDefault();

                if (mhijos != null)
                    a.VReconocerMdo = mhijos.VReconocerMdo;
            });

            nivel = agrupadores.Where(t => t.IdPadre == null).Select(t => t.NivelCalculo).FirstOrDefault();
            // Only active groupers at the root's level get the full up-and-down pass and the cost
            // limit calibration below.
            var agrupadoresDeMayorNivel = agrupadores.Where(t => t.NivelCalculo == nivel && t.CargaTrabajoReal > 0).ToList();

            agrupadoresDeMayorNivel.SafeForEach(a => {
                a.RecalcularMontosSubirHastaRaiz(cantidadesEnAgrupadores);
                a.RecalcularMontosBajarHastaHoja(c => { });

                //consistencia neto total con componente costo
                a.VLimiteCostosDirectosCalibracion = 0;
                a.VLimiteCostosDirectosAlza = 0;
                a.VLimiteCostosDirectosBaja = 0;
                a.VCostoVersion = 0;

                // The limits are taken from VCosto before it is replaced further down; with VCosto
                // 1000, a root alza of 0.10 and a root baja of 0.05, they come out as 1000, 1100
                // and 950.
                a.VLimiteCostosDirectosCalibracion = a.VCosto;
                if (a.RaizProyecto != null)
                {
                    a.VLimiteCostosDirectosAlza = a.VCosto + (a.VCosto * a.RaizProyecto.VMoldeMaximoAlza);
                    a.VLimiteCostosDirectosBaja = a.VCosto - (a.VCosto * a.RaizProyecto.VMoldeMaximoBaja);
                }

                // A positive cost is kept in VCostoVersion and replaced by the rolled-up direct
                // cost before the unit price is set.
                if (a.VCosto > 0)
                {
                    a.VCostoVersion = a.VCosto;
                    a.VCosto = a.CBSRCostoDirecto;
                    
                    a.SetPU();
                }

                // Costos
                if (a.RaizProyecto != null && (a.RaizProyecto.VMoldeMaximoAlza > 0 || a.RaizProyecto.VMoldeMaximoBaja > 0))
                    a.VNetoTotal = (a.CBSRValorConIgv > a.RaizProyecto.VLimiteCostosDirectosBaja && a.CBSRValorConIgv <= a.RaizProyecto.VLimiteCostosDirectosAlza) ? a.CBSRValorConIgv : a.VNetoTotal;

                // In the check above, when the root allows any margin, VNetoTotal takes
                // CBSRValorConIgv only if that value is above the root's lower limit and at or
                // below its upper limit. With limits 950 and 1100, a value of 1050 is taken and
                // 1200 leaves VNetoTotal unchanged. The bounds are read from the root, not from
                // this grouper.
                a.AplicarCalculoCostosTotales();
            });

            // A final up-and-down pass runs only when the root level is 1, and then covers the
            // groupers at that level.
            agrupadoresDeMayorNivel = agrupadores.Where(t => t.NivelCalculo == nivel && t.NivelCalculo == 1).ToList();
            agrupadoresDeMayorNivel.SafeForEach(a => {
                a.RecalcularMontosSubirHastaRaiz(cantidadesEnAgrupadores);
                a.RecalcularMontosBajarHastaHoja(c => { });
            });
        }
        
        /// <summary>
        /// Recalculates every TareaServicioComun once the task totals are final.
        /// </summary>
        private void SetServiciosAdicionales(ProjectDataContext projectDataContext)
        {
            var session = projectDataContext.GetSession();
            var tareas = projectDataContext.All<Tarea>(t => true).ToList();

            var ListaServicios = projectDataContext.All<TareaServicioComun>(i => true).ToList();
            ListaServicios.ForEach(serv => serv.Calcular());
        }

        public void CalcularSoloDistribuciones(ProjectDataContext dataContext)
        {
            programaDeObraService = new ProgramaDeObraService();
            var session = dataContext.GetSession();
            var componentes = dataContext.All<ComponenteRecurso>();
            var componentesTareas = dataContext.All<ComponenteTarea>(t => true).ToList();
            var tareas = dataContext.All<Tarea>(x => true).ToList();
            var conceptos = dataContext.All<TareaConcepto>(c => true).ToList();
            var programaDeObra = dataContext.All<ProgramaDeObra>(p => true).ToList();

            conceptos.ForEach(concepto =>
            {
                // Each concept's plan concept and resource programming first receive the stored
                // programs whose Concepto id matches their own, and only then is the program
                // regenerated.
                if (programaDeObra != null)
                {
                    if (concepto.ConceptoPlan != null)
                        concepto.ConceptoPlan.AddProgramaDeObra(programaDeObra.Where(p => p.Concepto?.Id == concepto.ConceptoPlan?.Id).ToList());

                    if (concepto.ProgramacionRecurso != null)
                        concepto.ProgramacionRecurso.AddProgramaDeObra(programaDeObra.Where(p => p.Concepto?.Id == concepto.ProgramacionRecurso?.Id).ToList());

                    concepto.GeneraProgramaDeObra(programaDeObraService.GeneraProgramaDeObraByConcepto);
                }
            });

            // All tasks are recalculated together in load order, with no relinking and no material
            // or MCP steps. Totals are then rebuilt over grouping tasks only, so the CBSR totals
            // on leaf tasks are not zeroed here.
            RecalcularTareas(tareas, componentes.ToList(), conceptos, componentesTareas);
            CalcularTotalesAgrupadores(tareas.Where(x => x.EsAgrupador).ToList());
        }
    }
}
