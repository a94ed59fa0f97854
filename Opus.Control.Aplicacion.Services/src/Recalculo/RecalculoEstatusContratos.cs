/*
 * Recalculates the contract statuses stored on a project's tasks for the IRecalcularStrategy
 * contract. The first pass sorts tasks with contracted components into a single-contract list and
 * a multiple-contract list. It also collects advances whose component has a zero unit price. It
 * then writes status fields in a fixed order (zero-price marks, single-contract,
 * multiple-contract, subcontract/destajo), so a later step replaces what an earlier step wrote for
 * the same task. The second pass covers freight, work-equipment, consumable and service resources:
 * it caches the resource catalogue in fields, checks fixed equipment keys and explodes the tasks
 * into resource activities. From contracted against requested quantities it then derives
 * EstatusContratoTrabajoEquipo, IdEstatusContratoMaterial and the recalculated generated advance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using JalreRex.Commons;
using JalreRex.Data;
using JalreRex.Domain;
using NHibernate;
using NHibernate.Linq;
using Opus.Control.Aplicacion.Services.Contratos;
using Opus.Control.CatalogoGeneral;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.Recalculo
{
    /// <summary>
    /// The instance holds state: the two catalogue caches filled by the freight pass keep their
    /// values after Recalcular returns, until the next call reloads them.
    /// </summary>
    public class RecalculoEstatusContratos : IRecalcularStrategy
    {
        private UtilidadesContratos utilidadesContratos;
        SplashScreenManager splashScreenManager = null;
        private int splashTotal;
        private int splashCount;
        /// <summary>
        /// Full resource catalogue, loaded at the start of
        /// RecalcularEstatusContratosFletesTrabajosEquipos. DeterminaCantidadContrtada looks up a
        /// grouping task's resource here by key; while this is null it returns the plain contracted
        /// quantity instead of exploding.
        /// </summary>
        private IList<Recurso> recursosParaExplosion;
        /// <summary>
        /// Component view rows loaded together with recursosParaExplosion and handed to
        /// ExplotaLasTareasMasivo inside DeterminaCantidadContrtada.
        /// </summary>
        private IList<VistaComponenteRecurso> vistaComponenteRecursoParaExplosion;

        /// <summary>
        /// Strategy entry point; the whole recalculation runs through RecalcularEstatusContratos.
        /// </summary>
        public void Recalcular(ProjectDataContext dataContext)
        {
            RecalcularEstatusContratos(dataContext);
        }

        /// <summary>
        /// The order of the steps matters because several of them write the same status field.
        /// Steps that run later overwrite earlier results for tasks that appear in more than one
        /// list.
        /// </summary>
        private void RecalcularEstatusContratos(ProjectDataContext dataContext)
        {
            using (ISession session = SessionFactory.GetNewSession())
            {
                var tareasConUnContrato = new List<Tarea>();
                var tareasConVariosContrato = new List<Tarea>();

                var tareasConAvancesSinContrato = new List<Avance>();
                // Fills the three lists in place; the later steps only read them.
                ObtenerTareasContratadas(dataContext, tareasConUnContrato, tareasConVariosContrato,tareasConAvancesSinContrato);

                // Runs before the single- and multiple-contract steps, so a task marked 6 or 7
                // here that also has a priced component is overwritten by those steps.
                MarcaTareasConAvancesSinContrato(dataContext, tareasConAvancesSinContrato);

                RecalculaTareasConUnContrato(dataContext, tareasConUnContrato);

                RecalculaTareasConVariosContratos(dataContext, tareasConVariosContrato);

                // Runs after RecalculaTareasConVariosContratos on the same list. A task with
                // subcontracts gets a status derived from them in place of the 2 just written; a
                // task with none keeps 2.
                RecalcularSubcontratosDestajos(dataContext, tareasConVariosContrato);


            }

            // Runs after the session above is disposed and opens its own session.
            RecalcularEstatusContratosFletesTrabajosEquipos(dataContext);
        }




        /// <summary>
        /// Classifies each task by its contracted components. A task with one component whose key
        /// is M, RE, RET, RTE, SE or SET goes to the single list. A second component for the same
        /// task moves it to the multiple list, and any other key sends it there directly.
        /// Zero-price components only contribute their advance.
        /// </summary>
        private void ObtenerTareasContratadas(ProjectDataContext dataContext, List<Tarea> tareasConUnContrato, List<Tarea> tareasConVariosContrato, List<Avance> tareasConAvancesSinContrato)
        {

            var contratoReposity = new ContratoRepository();

            IList<ComponenteTarea> componentes = contratoReposity.ObtenerTareasContratadas(dataContext.Project.Id);


            var tareas = dataContext.Tareas;

            // Tasks already at status 3 are skipped. RecalculaTareasConUnContrato uses the same
            // filter, so a task that RecalculaUnSubcontratoDestajo sets to 3 stays out of both
            // steps on later runs.
            foreach (var t in tareas.Where(t => t.IdEstatusContratoSubcontrato != 3))
            {
                // A task with no contracted component in the project result is not classified at
                // all.
                var componentesTarea = componentes.Where(c => c.IdTarea == t.Id);
                if (!componentesTarea.Any()) continue;

                foreach (var c in componentesTarea)
                {

                    // A task already in the single list is promoted on its next component,
                    // whatever that component's price or key. For example, components M then RE: M
                    // puts the task in the single list and RE moves it to the multiple list.
                    if (tareasConUnContrato.Contains(t))
                    {
                        tareasConUnContrato.Remove(t);
                        if (!tareasConVariosContrato.Contains(t))
                            tareasConVariosContrato.Add(t);
                    }
                    else if (tareasConVariosContrato.Contains(t)) continue;
                    else
                    {

                        // A zero-price component records its advance and leaves the task
                        // unclassified, so a later priced component can still classify it. A task
                        // whose components all have zero price appears only in the advances list,
                        // once per such component.
                        if (c.TienePrecioUnitarioEnCero)
                        {
                            tareasConAvancesSinContrato.Add(c.Avance);
                            continue;
                        }

                        // Example: a task whose only component is M lands in the single list. A
                        // task whose only component has any key outside the six cases, such as SI,
                        // goes straight to the multiple list.
                        switch (c.ClaveTipoComponente)
                        {
                            case "M":
                            case "RE":
                            case "RET":
                            case "RTE":
                            case "SE":
                            case "SET":
                                if (!tareasConVariosContrato.Contains(t))
                                    tareasConUnContrato.Add(t);
                                break;
                            default:
                                if (!tareasConVariosContrato.Contains(t))
                                    tareasConVariosContrato.Add(t);
                                break;
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Sets status 2 on every task in the list, calling SubmitChanges once per task rather than
        /// once at the end.
        /// </summary>
        private void RecalculaTareasConVariosContratos(ProjectDataContext dataContext, List<Tarea> tareas)
        {

            foreach(var t in tareas)
            {
                t.IdEstatusContratoSubcontrato = 2;
                dataContext.Update(t);
                dataContext.SubmitChanges();
            }

        }

        /// <summary>
        /// Re-derives the subcontract status of multiple-contract tasks from the subcontracts and
        /// destajos found for each task in the project.
        /// </summary>
        private void RecalcularSubcontratosDestajos(ProjectDataContext dataContext, List<Tarea> tareas)
        {
            var repositoryContratos = new ContratoRepository();

            foreach (var t in tareas)
            {
                var subcontratosDestajos = repositoryContratos.ObtenerSubcontratosPorTarea(t.Id, dataContext.Project.Id);

                // With no subcontracts the status 2 from RecalculaTareasConVariosContratos is left
                // as it is.
                if (subcontratosDestajos.Count <= 0) continue;
                if (subcontratosDestajos.Count == 1)
                {
                    // Si hay solo un subcontrato y no es destajo el subcontrato debe ser igual al de la tarea
                    if (!subcontratosDestajos[0].EsSubcontratoDestajo)
                    {
                        t.IdEstatusContratoSubcontrato = subcontratosDestajos[0].IdEstatusContrato;
                        dataContext.Update(t);
                        dataContext.SubmitChanges();
                    }
                    else
                        RecalculaUnSubcontratoDestajo(t);
                }
                else
                {
                    // Hay múltiples subcontratos y hay al menos uno destajo, por lo que el contrato es múltiple
                    foreach (var contrato in subcontratosDestajos)
                    {
                        // The loop leaves 4 while it meets destajos and stops at 2 on the first
                        // non-destajo. Example: [destajo, normal] writes 4 then 2 and stops,
                        // ending at 2; [destajo, destajo] ends at 4.
                        if (contrato.EsSubcontratoDestajo)
                        {
                            t.IdEstatusContratoSubcontrato = 4;
                            dataContext.Update(t);
                            dataContext.SubmitChanges();
                        }
                        else
                        {
                            t.IdEstatusContratoSubcontrato = 2;
                            dataContext.Update(t);
                            dataContext.SubmitChanges();
                            break;
                        }
                    }
                }


            }

        }

        /// <summary>
        /// Sets a destajo task's status from the count in Item2 of the repository result: 0 leaves
        /// the task unchanged, 1 gives 3 and any other count gives 4. It saves through
        /// tarea.Update, not through the data context.
        /// </summary>
        private void RecalculaUnSubcontratoDestajo(Tarea tarea)
        {
            var repositoryContratos = new ContratoRepository();
            var precios = repositoryContratos.ObtenerCantidadTotalINumerodePrecios(tarea.Id);
            if (precios.Item2 == 0) return;
            tarea.IdEstatusContratoSubcontrato = precios.Item2 == 1? 3: 4;
            tarea.Update();

        }

        /// <summary>
        /// Second pass, for freight, work-equipment, consumable and service resources. The
        /// catalogue caches must be filled before anything here reaches DeterminaCantidadContrtada,
        /// which the equipment checks and the activity loop both reach.
        /// </summary>
        private void RecalcularEstatusContratosFletesTrabajosEquipos(ProjectDataContext dataContext)
        {
            using (ISession session = SessionFactory.GetNewSession())
            {
                // These two caches are the only writes to the fields. DeterminaCantidadContrtada
                // reads them later in this method and in the calls it makes.
                recursosParaExplosion = new RecursoCatalogoRepository().ObtenerCompletos();
                vistaComponenteRecursoParaExplosion = new RecursoCatalogoRepository().ObtenerVistaComponenteRecursosCompletos();

                var repositoryContratos = new ContratoRepository();
                var component = repositoryContratos.ObtnenerTareasEquiposFleTrabajo(dataContext.Project.Id);
                // Resource types passed to the explosion; only activities of these types come back
                // from ExplotaTareas.
                var tipos = new List<TipoRecurso>()
                {
                    TipoRecurso.FLETE,
                    TipoRecurso.TRABAJO_EQUIPO,
                    TipoRecurso.SERVICIO,
                    TipoRecurso.EQUIPO_CONSUMIBLE,
                    TipoRecurso.CONSUMIBLE,
                    TipoRecurso.EQUIPO,
                    TipoRecurso.MANO_DE_OBRA,
                    TipoRecurso.PERSONAL_TECNICO_Y_ADMINISTRATIVO
                };
                // A task with several freight or equipment rows is processed once.
                var tareasConFletes = component.Select(f => f.Tarea).Distinct().ToList();

                // The fixed-key equipment checks run before the explosion and before the reset
                // inside IncializaEstatusTareas.
                ValidaEstatusContratosEquiposReales(tareasConFletes, session, dataContext);
                ValidaEstatusContratosEquiposEnObra(tareasConFletes, session, dataContext);
                

                // Activities for all tasks accumulate in one list, so a task can contribute
                // several activities.
                var actividades = this.ExplotaTareas(dataContext, tareasConFletes, tipos);
                // Runs once before the activity loop. It reloads every eligible task, sets its
                // EstatusContratoTrabajoEquipo back to NO_APLICA and submits.
                if (actividades.Count > 0)
                    IncializaEstatusTareas(dataContext);
                foreach (var d in actividades)
                {
                    
                    // The task statuses were reset once before this loop.

                   
                    
                    var recursosFiltrados = d.ObtenerRecursosFletesTrabajoEquipos();
                    // When the activity has none of these resources, the status block is skipped,
                    // but the advance totals below are still computed and applied.
                    if(recursosFiltrados.Any())
                    {
                        
                        var r = d.Tarea;

                        // The flag makes only the first equipment-like resource write
                        // EstatusContratoTrabajoEquipo. Example: with [EQUIPO, FLETE], EQUIPO
                        // writes PROBABLE and sets the flag, and FLETE's status is computed but
                        // not stored.
                        var equiposSinConratar = false;

                        foreach (var equipo in recursosFiltrados)
                        {
                            
                            // PROBABLE is the starting value for each resource; the branches below
                            // may replace it.
                            var estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;
                            // The consumable, consumable-equipment and service-equipment branches
                            // apply only when TipoBase is not a TipoRecurso instance. Any
                            // TipoRecurso other than EQUIPO, and any other class, falls through to
                            // the last branch.
                            if (equipo.TipoBase is TipoRecurso && equipo.TipoBase == TipoRecurso.EQUIPO)
                            {
                                
                                
                                if (!equiposSinConratar)
                                {
                                    r.EstatusContratoTrabajoEquipo = estatus.Identificador;
                                    r.Update();
                                }
                                equiposSinConratar = true;
                                
                            }
                            else if (!(equipo.TipoBase is TipoRecurso) &&
                                     equipo.TipoBase.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE.Identificador)
                            {
                                // es consumible material
                                
                                var zonSupMasDos = repositoryContratos.ObtenerSumaFletesTrabajoEquiposConContrato(r.Id,
                                    equipo.TipoBase.Id, equipo.RecursoBase.Id);
                                // zonSupMasUno lists the requested rows for this task, type and
                                // resource; zonSupMasDos holds the contracted total that is
                                // compared with their summed Cantidad.
                                var zonSupMasUno = repositoryContratos.ObtenerFletesTrabajoEquiposPorTareaPorTipoRecursoPorRecurso(r.Id,
                                     equipo.TipoBase.Id,equipo.RecursoBase.Id);

                                // With no requested rows the status stays PROBABLE. Otherwise it
                                // is CON_CONTRATO when the contracted quantity passes
                                // AlmenosIgualA against the requested sum, and SIN_CONTRATO when
                                // it does not.
                                if (zonSupMasUno.Count <= 0)
                                {
                                    estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;
                                    
                                    
                                }
                                else if (zonSupMasDos.CantidadContrato.AlmenosIgualA(zonSupMasUno.Sum(z => z.Cantidad)))
                                    
                                    estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;
                                
                                else
                                    
                                    estatus = EstatusContratoFleteTrabajoEquipo.SIN_CONTRATO;
                                    
                                // The material status is written for every consumable and does not
                                // set the flag, so with several consumables the last one processed
                                // decides it.
                                r.IdEstatusContratoMaterial = estatus.Identificador;
                                r.Update();
                                
                            }
                            else if (!(equipo.TipoBase is TipoRecurso) &&
                                     equipo.TipoBase.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE_EQUIPO.Identificador && 
                                     equipo.TipoBase.Rentable)                         
                            {
                                
                                // A zero or negative contracted quantity leaves the resource
                                // PROBABLE.
                                var cantidadContratada = DeterminaCantidadContrtada(equipo.RecursoBase, r, session);
                                if(cantidadContratada <= 0)
                                {
                                    estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;
                                    
                                }
                                else
                                    {
                                    estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;
                                    // The rows update runs for each contracted rentable resource,
                                    // even after the flag has blocked the status write.
                                    ActualizaEstatusContratoFletesServicios(equipo.RecursoBase, r, equipo.TipoBase, cantidadContratada, session, dataContext);
                        }
                                // The status computed here reaches the task only if no earlier
                                // resource of this activity set the flag.
                                if (!equiposSinConratar)
                                {
                                    r.EstatusContratoTrabajoEquipo = estatus.Identificador;
                                    r.Update();
                                }
                                equiposSinConratar = true;
                                
                            }
                            else if (!(equipo.TipoBase is TipoRecurso) &&
                                     equipo.TipoBase.IdClaseTipoRecurso == ClaseTipoRecurso.SERVICIO_EQUIPO.Identificador && 
                                     equipo.TipoBase.Rentable)                            
                            {
                                // Same handling as the consumable-equipment branch, for rentable
                                // service equipment.
                                var cantidadContratada = DeterminaCantidadContrtada(equipo.RecursoBase, r, session);
                                if(cantidadContratada <= 0)
                                {
                                    estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;
                                    
                                }
                                else
                                {
                                    estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;
                                    ActualizaEstatusContratoFletesServicios(equipo.RecursoBase, r, equipo.TipoBase, cantidadContratada, session, dataContext);
                                }                                
                                if (!equiposSinConratar)
                                {
                                    r.EstatusContratoTrabajoEquipo = estatus.Identificador;
                                    r.Update();
                                }
                                equiposSinConratar = true;
                                
                            }
                            else
                            {
                                // es flete o trabajo equipo
                                
                                var zonSupMasDos = repositoryContratos.ObtenerSumaFletesTrabajoEquiposConContrato(r.Id,
                                    equipo.TipoBase.Id, equipo.RecursoBase.Id);
                                // Freight, work equipment and any unmatched type use the same
                                // requested-versus-contracted comparison as consumables, but they
                                // write EstatusContratoTrabajoEquipo behind the flag.
                                var zonSupMasUno = repositoryContratos.ObtenerFletesTrabajoEquiposPorTareaPorTipoRecursoPorRecurso(r.Id,
                                      equipo.TipoBase.Id, equipo.RecursoBase.Id);

                                if (zonSupMasUno.Count <= 0)
                                {
                                    estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;
                                    
                                    
                                }
                                else if (zonSupMasDos.CantidadContrato.AlmenosIgualA(zonSupMasUno.Sum(z => z.Cantidad)))

                                    estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;

                                else

                                    estatus = EstatusContratoFleteTrabajoEquipo.SIN_CONTRATO;

                                if (!equiposSinConratar)
                                {
                                    r.EstatusContratoTrabajoEquipo = estatus.Identificador;
                                    r.Update();
                                }
                                equiposSinConratar = true;
                            }

                           
                        }
                        
                        // Restarts the recalculated advance from the generated advance before the
                        // subtraction further down. This happens only for activities that reached
                        // this block.
                        r.AvanceGeneradoRecalculado = r.AvanceGenerado;

                        r.Update();
                    }
                    
                    

                    
                    // avanceFlete totals freight, work-equipment, consumable and service
                    // quantities, and avanceFleteCalculado keeps the part sent to CONSTRUCCION.
                    // Example: freight 10 (5 to construction), work equipment 4 (none to
                    // construction) and services 3 give 17 and 5, so the task's recalculated
                    // advance drops by 12.
                    decimal avanceFlete = 0m;
                    decimal avanceFleteCalculado = 0m;
                    var fletesTrabajoEquipo = d.ObtenerRecursosPorTipo(TipoRecurso.FLETE);

                    foreach (var flete in fletesTrabajoEquipo)
                    {
                        var zonSupMasUno = repositoryContratos.ObtenerFletesTrabajoEquiposPorTareaPorTipoRecursoPorRecurso(d.Tarea.Id,
                                      flete.TipoBase.Id, flete.RecursoBase.Id);
                        avanceFlete += zonSupMasUno.Sum(z => z.Cantidad);
                        // Only rows whose destination is CONSTRUCCION count toward the part kept
                        // in the recalculated advance.
                        if (zonSupMasUno.Count(z => (z.IdTipoDestino == TipoDestino.CONSTRUCCION.Identificador)) > 0)
                            avanceFleteCalculado += zonSupMasUno.Where(z => (z.IdTipoDestino == TipoDestino.CONSTRUCCION.Identificador)).Sum(z => z.Cantidad);
                    }


                    // Work equipment is taken from the activity's own components, not from the
                    // repository rows used for freight and consumables.
                    var estatusTrabajoEquipo = d.ObtenerComponentesPorTipo(TipoRecurso.TRABAJO_EQUIPO);
                    if (estatusTrabajoEquipo.Any())
                    {
                        avanceFlete += estatusTrabajoEquipo.Sum(e => e.Cantidad);
                        if (estatusTrabajoEquipo.Count(z => (z.IdTipoDestino == TipoDestino.CONSTRUCCION.Identificador)) > 0)
                            avanceFleteCalculado += estatusTrabajoEquipo.Where(z => (z.IdTipoDestino == TipoDestino.CONSTRUCCION.Identificador)).Sum(z => z.Cantidad);
                    
                    }

                    var consumibles = d.ObtenerRecursosPorTipo(TipoRecurso.CONSUMIBLE);
                    foreach (var flete in consumibles)
                    {
                        var zonSupMasUno = repositoryContratos.ObtenerFletesTrabajoEquiposPorTareaPorTipoRecursoPorRecurso(d.Tarea.Id,
                                      flete.TipoBase.Id, flete.RecursoBase.Id);
                        avanceFlete += zonSupMasUno.Sum(z => z.Cantidad);
                        if (zonSupMasUno.Count(z => (z.IdTipoDestino == TipoDestino.CONSTRUCCION.Identificador)) > 0)
                            avanceFleteCalculado += zonSupMasUno.Where(z => (z.IdTipoDestino == TipoDestino.CONSTRUCCION.Identificador)).Sum(z => z.Cantidad);
                    }


                    // Service quantities go into the total only and never into the construction
                    // part, so all of them are subtracted.
                    var servicios = d.ObtenerServiciosContratados();
                    if (servicios.Any())
                    {
                        avanceFlete += servicios.Sum(s => s.Cantidad);
                    }




                    // Stores the whole contracted total, construction part included.
                    d.Tarea.CantidadContratadaFleteTrabajoEquipoVuelco = avanceFlete;
                    
                    // Subtracts only the non-construction part from the recalculated advance.
                    d.Tarea.AvanceGeneradoRecalculado -= avanceFlete - avanceFleteCalculado;
                    d.Tarea.Update();
                    
                }

                
            }
        }

        void IRecalcularStrategy.RecalcularUno(ProjectDataContext dataContext, int id)
        {
        }

        /// <summary>
        /// Handles single-contract tasks by their first contracted component. A material component
        /// copies the contract's status into IdEstatusContratoSubcontrato; equipment, freight and
        /// service keys set EstatusContratoTrabajoEquipo instead.
        /// </summary>
        private void RecalculaTareasConUnContrato(ProjectDataContext dataContext, List<Tarea> tareas)
        {
            
            using (ISession session = SessionFactory.GetNewSession())
            {
                
                // Status-3 tasks are skipped here as well, matching the classification filter.
                foreach (var t in tareas.Where(t => t.IdEstatusContratoSubcontrato != 3))
                {
                    var contratoReposity = new ContratoRepository();
                    // This is a separate per-task query from the one used for classification, and
                    // only its first row drives the status.
                    IList<ComponenteTarea> componentes = contratoReposity.ObtenerComponentesContratadosPorTarea(t.Id);
                    if (!componentes.Any())
                        continue;
                    
                    var component = componentes.FirstOrDefault();
                    {
                        if (component == null) continue;

                        // The contract is loaded through this method's own session and read by
                        // both branches below.
                        var contrato = session.Get<Contrato>(component.IdContrato);
                        switch (component.ClaveTipoComponente)
                        {
                            case "M":

                                // Unlike the equipment keys, the material case saves through the
                                // data context and submits at once.
                                t.IdEstatusContratoSubcontrato = contrato.IdEstatusContrato;
                                dataContext.Update(t);
                                dataContext.SubmitChanges();

                                break;
                            case "RE":
                            case "RET":
                            case "RTE":
                                RecalculaTareaConUnContratoEquipoFleteServicio(dataContext, t, contrato);
                                
                                break;

                            case "SE":
                            case "SET":
                            // SI and SIT are handled here too, although classification sends those
                            // keys to the multiple-contract list.
                            case "SI":
                            case "SIT":
                                RecalculaTareaConUnContratoEquipoFleteServicio(dataContext, t, contrato);
                                
                                break;

                            default:
                                break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Sets the work-equipment status of a single-contract task by comparing the contract's
        /// advance quantity with the freight requested for the task.
        /// </summary>
        private void RecalculaTareaConUnContratoEquipoFleteServicio(ProjectDataContext dataContext, Tarea tarea, Contrato contrato)
        {
            using (ISession session = SessionFactory.GetNewSession())
            {
                var repositoryContratos = new ContratoRepository();

                // The sum covers contracted freight rows of the task for the FLETE type.
                var suma = repositoryContratos.ObtenerSumaFletesTrabajoEquiposConContrato(tarea.Id, TipoRecurso.FLETE.Identificador);
                
                // When no freight is requested (CantidadSolicitada of 0 or less) this default is
                // kept.
                var estatus = EstatusContratoFleteTrabajoEquipo.CON_FLETE_SIN_TRABAJO_EQUIPO_CON_CONTRATO;

                // Requested freight with a contract advance that passes AlmenosIgualA gives
                // CON_FLETE_CON_TRABAJO_EQUIPO_CON_CONTRATO. Requested freight without that cover
                // gives SIN_FLETE_CON_TRABAJO_EQUIPO_CON_CONTRATO.
                if(suma.CantidadSolicitada > 0 && contrato.Avance.Cantidad.AlmenosIgualA(suma.CantidadSolicitada))
                {
                    estatus = EstatusContratoFleteTrabajoEquipo.CON_FLETE_CON_TRABAJO_EQUIPO_CON_CONTRATO;
                }
                else if(suma.CantidadSolicitada > 0)
                {
                    estatus = EstatusContratoFleteTrabajoEquipo.SIN_FLETE_CON_TRABAJO_EQUIPO_CON_CONTRATO;
                }
                
                tarea.EstatusContratoTrabajoEquipo = estatus.Identificador;
                tarea.Update();

            }

        }

        /// <summary>
        /// Marks the tasks of zero-price advances. A task with consumed quantity gets 7, otherwise
        /// 6, saved through each task's own Update.
        /// </summary>
        private void MarcaTareasConAvancesSinContrato(ProjectDataContext dataContext, List<Avance> avancesSinContrato)
        {
            using (var session = SessionFactory.GetNewSession())
            {
                foreach (var avance in avancesSinContrato)
                {
                    // SingleOrDefault throws if more than one loaded task matches the advance's
                    // IdTarea; an advance whose task is not loaded is skipped.
                    var tarea = dataContext.Tareas.SingleOrDefault(t => t.Id == avance.IdTarea);
                    
                    if(tarea != null)
                    {
                        tarea.IdEstatusContratoSubcontrato = tarea.CantidadConsumida != 0 ? 7 : 6;
                        tarea.Update();
                    }
                }
            }

        }

        /// <summary>
        /// Brings a grouping task's TareaFleteTrabajoEquipo rows into line with its contracted
        /// components. Each row's Id matches a component Id: existing rows get the contracted
        /// quantity, missing ones are created and rows with no contracted component are deleted.
        /// </summary>
        public void ActualizaEstatusContratoFletesServicios(Recurso recursoComponente, Tarea tarea, TipoRecurso tipoBase, decimal cantidadContratada, ISession session, ProjectDataContext dataContext)
        {

            
            
            if (tarea != null)
            {
                
                
                // Only service types (plain SERVICIO, or rentable SERVICIO_EQUIPO, by
                // Identificador) on grouping tasks are processed; any other call does nothing.
                if ((tipoBase.Identificador == TipoRecurso.SERVICIO.Identificador || (tipoBase.Identificador == TipoRecurso.SERVICIO_EQUIPO.Identificador && tipoBase.Rentable)) && tarea.Agrupadora)
                {
                    var claveRecurso = recursoComponente.Clave;
                    var recurso = new RecursoCatalogoRepository().ObtenerPorClaveCompleto(claveRecurso);
                    
                
                    var actividadesComponentes = new List<RecursoAnalizadoActividad>();
                    // Explodes the task with the contracted quantity into actividadesComponentes.
                    // The components of that explosion decide which rows are created in the second
                    // region.
                    ExplosionDeRecursosDesdePlanDeEjecucionService.ExplotaLasTareas(
                        new List<Tarea>() { tarea },
                        recurso,
                        recurso.ReglasExplosionPorTipo.ToList(),
                        ref actividadesComponentes, null,
                        cantidadContratada, dataContext.Explosions.ToList(), dataContext);

                    var contratoReposity = new ContratoRepository();
                    IList<ComponenteTarea> componentes = contratoReposity.ObtenerTareasContratadas(dataContext.Project.Id, tarea.Id);
                    

                    // Only this task's non-subcontract components with a positive quantity count
                    // as contracted.
                    IEnumerable<ComponenteTarea> componentesContratados =
                        componentes.Where(c => c.IdTarea == tarea.Id && c.Cantidad > 0 && !c.EsSubcontrato);

                    IList<TareaFleteTrabajoEquipo> tareasFletesTrabajosEquipos =
                            contratoReposity.ObtenerFletesTrabajoEquiposPorTarea(tarea.Id);

                    #region Evaluar componentes que no existen en el tareaFletesTrabajosEquipos

                    
                        var tareasAEliminar = new List<TareaFleteTrabajoEquipo>();
                    var tareasAAgregar = new List<TareaFleteTrabajoEquipo>();

                        // Each existing row is updated when a contracted component has its Id and
                        // is otherwise queued for deletion.
                        foreach (var tareaFleteTrabajoEquipo in tareasFletesTrabajosEquipos)
                        {
                        var existeComponente = componentesContratados
                                .Any(c => c.IdComponente == tareaFleteTrabajoEquipo.Id);

                            if (existeComponente)
                            {
                            tareaFleteTrabajoEquipo.CantidadContrato = componentesContratados.FirstOrDefault(c =>
                                    c.IdComponente == tareaFleteTrabajoEquipo.Id).Cantidad;
                            tareaFleteTrabajoEquipo.Update();
                            
                            }   
                            else
                            {
                            tareasAEliminar.Add(tareaFleteTrabajoEquipo);
                            }
                        }

                    #endregion

                    #region Evaluar componentes que existen en el tareaFletesTrabajosEquipos


                    var actsComps = actividadesComponentes;
                    // Pairs each explosion activity with the contracted components of the same Id.
                    // A contracted component that no activity produced is not added.
                    foreach (var acAux in actsComps.SelectMany(ac => componentesContratados.Where(c => c.IdComponente == ac.Componente.Id), (ac, c) => c))
                    {
                        
                            // Checked against the rows loaded before this loop; rows created in
                            // this loop are not added to that list.
                            var existeComponente = tareasFletesTrabajosEquipos.Any(r => r.Id == acAux.IdComponente);

                            if (!existeComponente)
                            {
                            // New rows start with status 1 and Cantidad 0, and take the
                            // component's contracted quantity.
                            var tareaFleteTrabajoEquipo = new TareaFleteTrabajoEquipo()
                            {
                                Id = acAux.IdComponente,
                                IdTarea = tarea.Id,
                                IdEstatusContratoFleteTrabajoEquipo = 1,
                                Cantidad = 0,
                                CantidadContrato = acAux.Cantidad
                            };
                            tareaFleteTrabajoEquipo.Create();
                            tareasAAgregar.Add(tareaFleteTrabajoEquipo);
                        }
                    }

                    #endregion

                    #region Eliminar tareaFletesTrabajosEquipos y agregar los que se detecten
                    // Deletion waits until both regions finish. The queued rows match no
                    // contracted component, so the creation pass is unaffected.
                    tareasAEliminar.ForEach(a  => a.Delete());
                    tareasAAgregar.ForEach(a  => a.Update());
                    #endregion

                }
            }

        }

        /// <summary>
        /// Explodes each task on its own with the given resource types. The results are appended
        /// through ref into one shared list, which is returned.
        /// </summary>
        public List<RecursoAnalizadoActividad> ExplotaTareas(ProjectDataContext dataContext, IEnumerable<Tarea> tareas, List<TipoRecurso> tipos)
        {
            var actividades = new List<RecursoAnalizadoActividad>();

            foreach (var tarea in tareas)
            {

                ExplosionDeRecursosDesdePlanDeEjecucionService.ExplotaLasTareas(
                    new List<Tarea>() { tarea },
                    tipos,
                    ref actividades, null, dataContext.FactoresSalario.ToList(), dataContext.Explosions.ToList(), dataContext);

            }

            return actividades;
        }

        /// <summary>
        /// For each task, fetches the components with three fixed equipment keys and picks the
        /// first whose type-5 subsection key is the first of them. The whole task list is passed
        /// down, so the component's IdTarea decides which task is updated.
        /// </summary>
        public void ValidaEstatusContratosEquipos(List<Tarea> tareas, ISession session, ProjectDataContext projectDataContext)
        {
            tareas.ForEach(t =>
            {
                var projectRepository = new ProjectRepository();
                var recursos = projectRepository.ObtenerRecursosEquiposPorClaves(new List<string>() { "E020", "E021", "E022" }, t.Id);
                // A resource with no type-5 subsection does not match.
                var recurso = recursos.FirstOrDefault(r =>
                    r.Subsecciones.Where(s => s.IdTipoRecurso == 5).Select(s => s.ClaveRecurso).FirstOrDefault() == "E020");

                if (recurso != null)
                    ActualizaEstadoEnTarea(new List<ComponenteRecurso>() { recurso }, recurso.Recurso, recurso.Recurso
                    , session, tareas, new List<Tarea>(), projectDataContext);
            });


        }



        /// <summary>
        /// Runs ActualizaEstadoEnTarea for every component of the task whose type-5 subsection key
        /// equals the single fixed key. The task alone is passed as both task lists.
        /// </summary>
        public void ValidaEstatusContratosEquiposEnObra(List<Tarea> tareas, ISession session, ProjectDataContext projectDataContext)
        {
            tareas.ForEach(t =>
            {
                var tarea = t;

                var projectRepository = new ProjectRepository();
                // Only the task's own components are fetched, by its Id.
                var recursos = projectRepository.ObtenerRecursosEquiposPorClaves(new List<string>() { "EXXX" }, t.Id);

                // The same type-5 subsection lookup is used here. A resource with no type-5
                // subsection does not match.
                recursos.Where(r =>
                    r.Subsecciones.Where(s => s.IdTipoRecurso == 5).Select(s => s.ClaveRecurso).FirstOrDefault() == "EXXX").ToList().ForEach(e =>
                {
                    ActualizaEstadoEnTarea(new List<ComponenteRecurso>() { e }, e.Recurso, e.Recurso
                    , session, new List<Tarea> {tarea}, new List<Tarea>() { tarea }, projectDataContext);
                });
            });


        }

        /// <summary>
        /// Same as ValidaEstatusContratosEquiposEnObra for three fixed keys, processed in the
        /// listed order for each task.
        /// </summary>
        public void ValidaEstatusContratosEquiposReales(List<Tarea> tareas, ISession session, ProjectDataContext projectDataContext)
        {
            tareas.ForEach(t =>
            {
                var tarea = t;

                var projectRepository = new ProjectRepository();
                var recursos = projectRepository.ObtenerRecursosEquiposPorClaves(new List<string>() { "EXTR7345", "EXTR7131", "EXTR6334" }, t.Id);

                // Each key is matched separately, so one task can be updated up to three times.
                // Where the later calls write the same field, their values replace the earlier
                // ones.
                recursos.Where(r =>
                    r.Subsecciones.Where(s => s.IdTipoRecurso == 5).Select(s => s.ClaveRecurso).FirstOrDefault() == "EXTR7345").ToList().ForEach(e =>
                {
                    ActualizaEstadoEnTarea(new List<ComponenteRecurso>() { e }, e.Recurso, e.Recurso
                    , session, new List<Tarea> { tarea }, new List<Tarea>() { tarea }, projectDataContext);
                });

                recursos.Where(r =>
                    r.Subsecciones.Where(s => s.IdTipoRecurso == 5).Select(s => s.ClaveRecurso).FirstOrDefault() == "EXTR7131").ToList().ForEach(e =>
                    {
                        ActualizaEstadoEnTarea(new List<ComponenteRecurso>() { e }, e.Recurso, e.Recurso
                          , session, new List<Tarea> { tarea }, new List<Tarea>() { tarea }, projectDataContext);
                    });

                recursos.Where(r =>
                    r.Subsecciones.Where(s => s.IdTipoRecurso == 5).Select(s => s.ClaveRecurso).FirstOrDefault() == "EXTR6334").ToList().ForEach(e =>
                    {
                        ActualizaEstadoEnTarea(new List<ComponenteRecurso>() { e }, e.Recurso, e.Recurso
                          , session, new List<Tarea> { tarea }, new List<Tarea>() { tarea }, projectDataContext);
                    });
            });


        }

    

        private void ValidarUsoFletesTrabajosEquipos(List<ComponenteRecurso> components, ProjectDataContext dataContext)
        {


        }

        private void ActualizaEstadoContratoFletesTrabajosEquipos(List<ComponenteRecurso> components, IList<Recurso> recursos, ProjectDataContext dataContext)
        {

        }

        /// <summary>
        /// Looks for fixed-weight equipment tasks whose work-equipment resource explodes into an
        /// editable freight activity. It updates their status through ActualizaEstadoEnTarea,
        /// falling back to tareasEquipos for the parent task.
        /// </summary>
        private void ValidaEquiposEnSubcontratos(List<Tarea> tareasEquipos, ISession session)
        {
            // Uses a new ProjectDataContext, disposed at the end, rather than the caller's; it is
            // also the context passed down to ActualizaEstadoEnTarea.
            using (var projectDataContext = new ProjectDataContext())
            {
                // A task qualifies with an EQUIPO input using a fixed-weight formula and at least
                // one consumable, rentable consumable-equipment or rentable service-equipment
                // input.
                var tareasEquiposConsumibles = tareasEquipos.Where(t =>
                    t.ExplosionInsumos.Any(r =>
                        r.TipoRecurso.Id == TipoRecurso.EQUIPO.Identificador &&
                        (r.TipoFormulaPrincipal == (int)TipoFormulaPrincipal.PesoFijo ||
                         r.TipoFormulaPrincipal == (int)TipoFormulaPrincipal.PesoFijoSinConcreto))
                    &&
                    t.ExplosionInsumos.Any(r =>
                        r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE.Identificador
                        || (r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE_EQUIPO.Identificador &&
                            r.TipoRecurso.Rentable)
                        || r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.SERVICIO_EQUIPO.Identificador &&
                        r.TipoRecurso.Rentable)).ToList();

                tareasEquiposConsumibles.ForEach(t =>
                {
                    var recursosConTrabajoEquipo =
                        "Exec spObtenerRecursosComponentesConTrabajosEquipoPorTarea {0}, {1}";

                    var recursos = projectDataContext.ExecuteQuery<Recurso>(recursosConTrabajoEquipo, t.Id, 6814).ToList(); // trabajo_Equipo.

                    recursos.ForEach(r =>
                    {
                        // Unlike the task filter, the rules are kept by class alone, with no
                        // Rentable check.
                        var reglas = r.ReglasExplosionPorTipo.Where(
                            re =>
                                re.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE.Identificador ||
                                re.TipoRecurso.IdClaseTipoRecurso ==
                                ClaseTipoRecurso.CONSUMIBLE_EQUIPO.Identificador ||
                                re.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.SERVICIO_EQUIPO.Identificador)
                            .ToList();

                        var actividades = new List<RecursoAnalizadoActividad>();
                        // Explodes only this resource for the task into a fresh list, with no
                        // advances or previous explosions.
                        actividades.ExplotaLaTareaNormal2(t.Id, r, reglas, projectDataContext.FactoresSalario.ToList(),
                            new List<Avance>(), new List<Explosion>(),
                            null, new Hashtable());


                        // Takes the first activity on an EQUIPO base whose own type is
                        // equipment-consumable, service-equipment or consumable.
                        var recurso = actividades.FirstOrDefault(a => a.TipoBase.Identificador == TipoRecurso.EQUIPO.Identificador &&
                                                              (a.TipoRecurso.Identificador ==
                                                               TipoRecurso.EQUIPO_CONSUMIBLE.Identificador
                                                               || a.TipoRecurso.Identificador ==
                                                               TipoRecurso.SERVICIO_EQUIPO.Identificador
                                                               || a.TipoRecurso.Identificador ==
                                                               TipoRecurso.CONSUMIBLE.Identificador));

                        // The status is touched only when that activity is editable and marked as
                        // freight.
                        if (recurso != null && recurso.EsEditableRecurso && recurso.EsFlete)
                        {
                            var projectRepository = new ProjectRepository();
                            var componentes = projectRepository.ObtenerRecursosEquiposPorClaves(
                                new List<string>()
                                {
                                    r.Clave
                                }, t.Id);
                            // The component is matched by the resource key from the
                            // stored-procedure row.
                            var componente = componentes.FirstOrDefault(c => r.Clave == c.Recurso.Clave);
                            if (componente != null)
                                ActualizaEstadoEnTarea(new List<ComponenteRecurso>() { componente }, recurso.RecursoBase, recurso.RecursoBase
                                    , session, new List<Tarea>() { t }, tareasEquipos, projectDataContext);
                        }

                    });
                });

            }
        }

        /// <summary>
        /// Sets task statuses for a set of components of one resource. The type is derived once
        /// from recurso and recursoBase and reused for every component; each branch applies the
        /// same contracted-versus-requested rules as the activity loop in
        /// RecalcularEstatusContratosFletesTrabajosEquipos.
        /// </summary>
        private void ActualizaEstadoEnTarea(List<ComponenteRecurso> components, Recurso recurso, Recurso recursoBase, ISession session, List<Tarea> tareas, List<Tarea> tareasEquipos, ProjectDataContext dataContext)
        {
            // Keeps the first component per resource key, so duplicates by key are handled once.
            var fletesTrabajoEquipo = components.GroupBy(c => c.Recurso.Clave).Select(r => r.First()).ToList();
            foreach (var componente in fletesTrabajoEquipo)
            {

                // The name comparison is exact, so a name that differs in case or accents falls
                // back to the key lookup.
                var tipoBase = recurso.Nombre == "Personal técnico y administrativo"  ? TipoRecurso.PERSONAL_TECNICO_Y_ADMINISTRATIVO : recursoBase.ObtenerTipoRecursoPorClave(session);
                

                // Parent tasks are looked up first in tareas and, when none match, in
                // tareasEquipos; with no match in either, the branches below change nothing.
                var tareasPadresTrabajosEquipos = tareas.Where(t => t.Id == componente.IdTarea).ToList();
                if(tareasPadresTrabajosEquipos.Count == 0)
                    tareasPadresTrabajosEquipos = tareasEquipos.Where(t => t.Id == componente.IdTarea).ToList();


                // Unlike the activity loop, the equipment case here is chosen by class id, writes
                // the fixed status 30 and updates every matching task.
                if (tipoBase.IdClaseTipoRecurso == ClaseTipoRecurso.EQUIPO.Identificador)
                {
                    tareasPadresTrabajosEquipos.ForEach(tarea =>
                    {
                        tarea.EstatusContratoTrabajoEquipo = 30;
                        tarea.Update();
                    });
                }
                else if (!(tipoBase is TipoRecurso) &&
                         tipoBase.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE.Identificador)
                {
                    // es consumible material

                    var tarea = tareasPadresTrabajosEquipos.FirstOrDefault(t => t.Id == componente.IdTarea);
                    if (tarea != null)
                    {
                        // With no requested rows the material status is PROBABLE; otherwise it
                        // depends on AlmenosIgualA between the contracted total and the requested
                        // sum.
                        var zonSupMasDos = new ContratoRepository().ObtenerSumaFletesTrabajoEquiposConContrato(componente.IdTarea, tipoBase.Identificador, recursoBase.Id);
                        var zonSupMasUno = new ContratoRepository().ObtenerFletesTrabajoEquiposPorTareaPorTipoRecursoPorRecurso(
                            tarea.Id, tipoBase.Identificador,
                            recursoBase.Id);

                        EstatusContratoFleteTrabajoEquipo estatus;
                        if (zonSupMasUno.Count == 0)
                        {
                            estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;
                            
                        }
                        else
                        {       
                            if (zonSupMasDos.CantidadContrato.AlmenosIgualA(zonSupMasUno.Sum(z => z.Cantidad)))                          
                            
                                estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;
                            
                            else
                            
                                estatus = EstatusContratoFleteTrabajoEquipo.SIN_CONTRATO;
                        }

                        tarea.IdEstatusContratoMaterial = estatus.Identificador;
                        tarea.Update();

                    }


                }
                else if (!(tipoBase is TipoRecurso) &&
                         tipoBase.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE_EQUIPO.Identificador && tipoBase.Rentable)
                {
                    // es flete o trabajo equipo
                    var tarea = tareasPadresTrabajosEquipos.FirstOrDefault(t => t.Id == componente.IdTarea);
                    if (tarea != null)

                    {
                        // A contracted quantity of zero or less leaves the status PROBABLE and
                        // skips the rows update.
                        var cantidadContratada = DeterminaCantidadContrtada(recursoBase, tarea, session);
                        EstatusContratoFleteTrabajoEquipo estatus;

                        if (cantidadContratada <= 0)
                        {
                            estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;

                        }
                        else
                        {
                            estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;
                            ActualizaEstatusContratoFletesServicios(recursoBase, tarea, tipoBase, cantidadContratada, session, dataContext);
                        }

                        // No first-write flag here: every matching component writes the status, so
                        // with several components the last one wins.
                        tarea.EstatusContratoTrabajoEquipo = estatus.Identificador;
                        tarea.Update();
                    }
                }
                else if (!(tipoBase is TipoRecurso) &&
                         tipoBase.IdClaseTipoRecurso == ClaseTipoRecurso.SERVICIO_EQUIPO.Identificador && tipoBase.Rentable)
                {
                    // es flete o trabajo equipo
                    var tarea = tareasPadresTrabajosEquipos.FirstOrDefault(t => t.Id == componente.IdTarea);
                    if (tarea != null)

                    {
                        // Same handling as the consumable-equipment branch, for rentable service
                        // equipment.
                        var cantidadContratada = DeterminaCantidadContrtada(recursoBase, tarea, session);
                        EstatusContratoFleteTrabajoEquipo estatus;

                        if (cantidadContratada <= 0)
                        {
                            estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;

                        }
                        else
                        {
                            estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;
                            ActualizaEstatusContratoFletesServicios(recursoBase, tarea, tipoBase, cantidadContratada, session, dataContext);
                        }

                        tarea.EstatusContratoTrabajoEquipo = estatus.Identificador;
                        tarea.Update();
                    }
                }
                else
                {
                    // es flete o trabajo equipo
                    var tarea = tareasPadresTrabajosEquipos.FirstOrDefault(t => t.Id == componente.IdTarea);
                    if (tarea != null)

                    {
                        // Remaining types use the requested-versus-contracted comparison and write
                        // EstatusContratoTrabajoEquipo.
                        var zonSupMasDos = new ContratoRepository().ObtenerSumaFletesTrabajoEquiposConContrato(componente.IdTarea, tipoBase.Identificador, recursoBase.Id);
                        var zonSupMasUno = new ContratoRepository().ObtenerFletesTrabajoEquiposPorTareaPorTipoRecursoPorRecurso(
                            tarea.Id, tipoBase.Identificador,
                            recursoBase.Id);

                        EstatusContratoFleteTrabajoEquipo estatus;
                        
                           if (zonSupMasUno.Count == 0)
                           {
                               estatus = EstatusContratoFleteTrabajoEquipo.PROBABLE;
                           
                           }
                           else
                           {
                        
                               if (zonSupMasDos.CantidadContrato.AlmenosIgualA(zonSupMasUno.Sum(z => z.Cantidad)))
                                   estatus = EstatusContratoFleteTrabajoEquipo.CON_CONTRATO;
                                else
                                    estatus = EstatusContratoFleteTrabajoEquipo.SIN_CONTRATO;
                            }

                        tarea.EstatusContratoTrabajoEquipo = estatus.Identificador;
                        tarea.Update();
                    }


                }

            }
        }

        /// <summary>
        /// Returns the contracted quantity of a resource on a task, or 0 when the task has no view
        /// component for the resource key or that component has no contract. For a grouping task it
        /// re-explodes the contract and returns the exploded component's quantity. Callers treat
        /// any result of 0 or less as PROBABLE.
        /// </summary>
        private decimal DeterminaCantidadContrtada(Recurso recurso, Tarea tarea, ISession session)
        {

            // Matches by resource key and task Id; if several view rows match, the first one is
            // used.
            var componente = session.Query<VistaComponenteRecurso>().FirstOrDefault(c =>
                c.Recurso.Clave == recurso.Clave && c.IdTarea == tarea.Id);
            if (componente == null) return 0;
            // Looked up by task, the resource's own type and the view component's Id.
            var zonSupMasDos = new ContratoRepository().ComponenteContratado(tarea.Id, recurso.TipoRecurso.Id, componente.Id);
            if (zonSupMasDos == null) return 0;
            // A non-grouping task returns the contracted quantity unchanged.
            if (tarea.Agrupadora )
            {
                var claveRecurso = recurso.Clave;
                // Reads the cache filled by RecalcularEstatusContratosFletesTrabajosEquipos; a
                // missing cache or a missing key gives the unexploded quantity.
                var recursoOriginal = recursosParaExplosion == null ? null : recursosParaExplosion.FirstOrDefault(r => r.Clave == claveRecurso) ;
                if (recursoOriginal == null) return zonSupMasDos.CantidadContrato;

                

                var actividadesComponentes = new List<RecursoAnalizadoActividad>();
                // Explodes the catalogue resource with the contracted quantity, using the cached
                // component view and no previous explosions.
                ExplosionDeRecursosDesdePlanDeEjecucionService.ExplotaLasTareasMasivo(
                    new List<Tarea>() { tarea },
                    recursoOriginal,
                    recursoOriginal.ReglasExplosionPorTipo.ToList(),
                    ref actividadesComponentes, null,
                    zonSupMasDos.CantidadContrato, new List<Explosion>(), null, true,
                    vistaComponenteRecursoParaExplosion);


                // Example: a grouping task contracted for 100 whose explosion gives 40 for the
                // contracted component returns 40. If no activity carries that component, 100 is
                // returned.
                var componenteExplotacion = actividadesComponentes.FirstOrDefault(a => a.Componente.Id == zonSupMasDos.IdComponente);
                if (componenteExplotacion == null) return zonSupMasDos.CantidadContrato;
                return componenteExplotacion.Cantidad;
            }
            return zonSupMasDos.CantidadContrato;
        }
        
        /// <summary>
        /// Resets EstatusContratoTrabajoEquipo to NO_APLICA on eligible tasks that are not
        /// completed. It first runs the subcontract equipment check over the fixed-weight equipment
        /// tasks.
        /// </summary>
        private void IncializaEstatusTareas(ProjectDataContext dataContext)
        {
            using (ISession session = SessionFactory.GetNewSession())
            {


                // Eligible tasks have an equipment or consumable input, or a rentable
                // consumable-equipment or service-equipment input. Tasks in any of the three
                // completed statuses are left untouched.
                var tareas = dataContext.Tareas.Where(t =>
                    t.ExplosionInsumos.Any(r =>
                        r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.EQUIPO.Identificador ||
                        r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE.Identificador ||
                        (r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE_EQUIPO.Identificador &&
                         r.TipoRecurso.Rentable) ||
                        (r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.SERVICIO_EQUIPO.Identificador &&
                         r.TipoRecurso.Rentable)) &&
                    t.IdEstatusTarea != EstatusTarea.COMPLETADA.Identificador &&
                    t.IdEstatusTarea != EstatusTarea.PUBLICADA_COMPLETADA.Identificador &&
                        t.IdEstatusTarea != EstatusTarea.PUBLICADA_COMPLETADA_EN_OBRA.Identificador
                    ).ToList();

                // Built from ObtenerTodasLasTareas rather than from Tareas, and the consumable
                // classes here have no Rentable check.
                var tareasEquipos = dataContext.ObtenerTodasLasTareas().Where(t => t.ExplosionInsumos.Any(r =>
                        r.TipoRecurso.Id == TipoRecurso.EQUIPO.Identificador &&
                        (r.TipoFormulaPrincipal == (int)TipoFormulaPrincipal.PesoFijo ||
                         r.TipoFormulaPrincipal == (int)TipoFormulaPrincipal.PesoFijoSinConcreto))
                    &&
                    t.ExplosionInsumos.Any(r =>
                        r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE.Identificador
                        || r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.CONSUMIBLE_EQUIPO.Identificador
                        || r.TipoRecurso.IdClaseTipoRecurso == ClaseTipoRecurso.SERVICIO_EQUIPO.Identificador)).ToList();


                // The subcontract check runs before the reset.
                ValidaEquiposEnSubcontratos(tareasEquipos, session);

                tareas.ForEach(t =>
                {
                    t.EstatusContratoTrabajoEquipo = EstatusContratoFleteTrabajoEquipo.NO_APLICA.Identificador;
                    
                    dataContext.Update(t);
                });

                // One SubmitChanges saves all the resets together.
                dataContext.SubmitChanges();
                
            }
        }
    }
}
