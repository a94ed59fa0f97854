/*
 * Rebuilds real costs in the work breakdown from settled progress records and non-cancelled
 * consumption quantities, then rolls the totals through the grouping tasks. Recalcular loads every
 * settled progress, every task and the consumption entries, lets each progress update itself in
 * its task, and then passes everything to RecalcularAvancesEnEdt followed by
 * CalcularTotalesAgrupadores. RecalcularUno runs the same two steps for a single task and its
 * direct parent. Inside RecalcularAvancesEnEdt the partials' cost fields are cleared before
 * anything accumulates, so the order of its passes matters.
 */
namespace Opus.Control.Aplicacion.Services.Recalculo
{
    using NHibernate;
    using Control.Commons;
    using Control.Domain.Contratos;
    using Control.Domain.Implementation;
    using Control.Domain.PlanDeEjecucion;
    using JalreRex.Commons;
    using JalreRex.Data;
    using JalreRex.Domain;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using NHibernate.Linq;

    /// <summary>
    /// Recalculation strategy for the breakdown: it applies settled progress and non-cancelled
    /// consumption costs to tasks, then rolls up the grouping tasks, reporting progress at 33, 66
    /// and 99.
    /// </summary>
    public class RecalculosXtraEdt : IRecalcularStrategy
    {
        public void Recalcular(ProjectDataContext dataContext)
        {
            // The located instance is cast straight to IEventAggregator, and the progress events
            // below are published through it.
            var eventAggregator = (IEventAggregator)ServiceLocator.GetInstance(typeof(IEventAggregator));
            var session = dataContext.GetSession();

            // RecalcularAvancesEnEdt filters on EsLiquidado again; that second filter is what
            // matters in RecalcularUno, which passes a task's whole Avances list.
            var avances = dataContext.All<Avance>(a => a.EsLiquidado).ToList();

            var progress = 33;
            eventAggregator.GetEvent<CondorModuleLoadingWindowProgress>().Publish(progress);

            var tareas = dataContext.All<Tarea>(t => true).ToList();
            // Each settled progress updates itself in its task before the real costs are rebuilt
            // below.
            avances.SafeForEach(a => a.RecalcularSiEsLiquidadoEnLaTarea());

            progress = 66;
            eventAggregator.GetEvent<CondorModuleLoadingWindowProgress>().Publish(progress);

            // Cancelled entries are excluded here and again inside RecalcularAvancesEnEdt, which
            // also drops entries without a concept.
            var consumos = dataContext.All<Opus.Control.Domain.Consumos.CantidadesDeConsumo>(a => !a.EsAnulada).ToList();

            RecalcularAvancesEnEdt(tareas, avances, consumos, session);
            // Only grouping tasks are passed, and CalcularTotalesAgrupadores narrows them further
            // to those with positive real workload.
            CalcularTotalesAgrupadores(tareas.Where(t => t.EsAgrupador).ToList(), session);
            progress = 99;
            eventAggregator.GetEvent<CondorModuleLoadingWindowProgress>().Publish(progress);
        }

        public void RecalcularUno(ProjectDataContext dataContext, int id)
        {
            var session = dataContext.GetSession();
            // First throws if no task has this id.
            var tarea = dataContext.All<Tarea>(t => t.Id == id).First();

            // Because the list holds only this task, every settled progress's IdProducto and every
            // consumption's OT id must equal this task's id, or First throws inside
            // RecalcularAvancesEnEdt.
            RecalcularAvancesEnEdt(new List<Tarea>() { tarea }, tarea.Avances.ToList(), 
                tarea.CantidadDdeConsumo.ToList(), session);

            // Only the direct parent is rolled up, and only when it is a grouping task with real
            // workload.
            if (tarea.Padre != null)
                CalcularTotalesAgrupadores(new List<Tarea>() { tarea.Padre }, session);
        }
        
        private void RecalcularAvancesEnEdt(List<Tarea> tareas, List<Avance> avances, List<Opus.Control.Domain.Consumos.CantidadesDeConsumo> consumos, 
            ISession session)
        {
            // All real-cost fields are cleared in a first pass over every settled progress, so the
            // second pass accumulates from zero even when several progresses share a task.
            var liquidas = avances.Where(a => a.EsLiquidado);
            var cantidadesDeConsumo = consumos.Where(a => a.Concepto != null && !a.EsAnulada);

            liquidas.ForEach(a => {
                // The zeroing of consumption partials runs once per settled progress; zeroing is
                // repeatable, so three progresses give the same result as one.
                var tarea = tareas.Where(t => t.Id == a.IdProducto).First();
                tarea.Parciales.ForEach(p => p.CalculoCostoRealEnTarea = 0M);
                cantidadesDeConsumo.ForEach(c => {
                    // First throws if a consumption's OT has no matching task in the list.
                    var tarea_ = tareas.First(t => t.Id == c.OT.Id);
                    tarea_.ParcialesConsumo.ForEach(p => p.CalculoCostoRealConsumos = 0M);
                });
            });

            // The consumption cost loop sits inside the progress loop, so SetCostoRealConsumo is
            // called again for every settled progress.
            liquidas.ForEach(a => {
                var tarea = tareas.Where(t => t.Id == a.IdProducto).First();
                tarea.Parciales.ForEach(p => a.ResetCalculoCostoRealEnTarea(p));

                cantidadesDeConsumo.ForEach(c => {
                    var tarea_ = tareas.First(t => t.Id == c.OT.Id);

                    tarea_.ParcialesConsumo.ForEach(p => {
                        // Both the as cast and the ParcialConsumo cast below expect each
                        // consumption partial to hold a TareaConcepto and to be a ParcialConsumo.
                        var concepto = p.Concepto as TareaConcepto;
                        
                        // The daily consumption for one unit of duration is the divisor; when it
                        // is zero or negative, the consumption cost is not set.
                        decimal cantDiariaConsumoEdt = (decimal)concepto.GetCantidadDiariaConsumo(tarea_.CargaTrabajoReal, 1.0);
                        var parcialConsumo = (ParcialConsumo)p;

                        // Example: CantDiaria 10 against a daily consumption of 4 passes 2.5, and
                        // a null CantidadTeorica passes 1.0.
                        if (cantDiariaConsumoEdt > 0) 
                            parcialConsumo.SetCostoRealConsumo((decimal)c.IdDetalle, (decimal)c.CantDiaria / cantDiariaConsumoEdt, c.CantidadTeorica.GetValueOrDefault(1.0));
                    });
                });
            });

            // Both queries are deferred over liquidas, so they are evaluated again each time the
            // task loop below enumerates them.
            var adicionalesLiquidos = from a in liquidas where a.EsAdicional select a;
            var adicionalesLiquidosMesAPagar = from a in liquidas where a.EsAdicionalMesAPagar select a;

            var conceptosCBS = tareas.SelectMany(t => t.Parciales).ToList();
            var conceptosCBSConsumo = tareas.SelectMany(t => t.ParcialesConsumo).ToList();

            decimal montoCostoRealParcial = 0;
            // Every settled additional progress is applied to every leaf task, so one progress can
            // add amounts to several tasks.
            tareas.Where(t => !t.EsAgrupador).ToList().SafeForEach(tarea =>
            {
                adicionalesLiquidos.ToList().ForEach(a => {
                    // First throws if an additional progress has no task with its IdProducto.
                    var tareaAdicional = tareas.First(t => t.Id == a.IdProducto);

                    tareaAdicional.Parciales.ForEach(p =>
                    {
                        // The fraction is elapsed days minus the amortization, capped at the
                        // duration; it is 1 when consumption was removed or the duration is zero.
                        // Example: 6 elapsed, 2 amortized, duration 8 gives 4/8 = 0.5.
                        decimal porcentaje = (!p.EliminadoConsumo && tareaAdicional.Duracion != 0) ? (decimal)((a.NumDiasTranscurridos - p.AmortizacionCBS) < tareaAdicional.Duracion ? (a.NumDiasTranscurridos - p.AmortizacionCBS) : tareaAdicional.Duracion) / (decimal)tareaAdicional.Duracion : 1;

                        // Partials are matched by their Concept reference; a leaf task with no
                        // partial for that concept receives nothing from it.
                        var parcial_ = tarea.Parciales.FirstOrDefault(p_ => p_.Concepto == p.Concepto);
                        if (parcial_ != null)
                        {
                            montoCostoRealParcial = parcial_.MontoCostoReal > 0 ? parcial_.MontoCostoReal : montoCostoRealParcial;
                            // Example: Cantidad 20 with a fraction of 0.5 passes a quantity of 10
                            // to SetCostoRealEnTarea.
                            var cantidadDiaria = Convert.ToDecimal(p.Cantidad) * porcentaje;
                            a.SetCostoRealEnTarea(tarea, parcial_, cantidadDiaria);

                            // AvanceFm and MontoAvanceFm are never reset in this method, so they
                            // keep adding across progresses and tasks.
                            parcial_.AvanceFm += a.CantDiaria;
                            // Each amount is rounded to 3 decimals before it is added, so the
                            // total is a sum of rounded values.
                            parcial_.MontoAvanceFm += Math.Round(a.CantDiaria * parcial_.MontoCostoReal, 3);
                        }
                    });
                });

                adicionalesLiquidosMesAPagar.ToList().SafeForEach(a => {
                    var tareaAdicional = tareas.First(t => t.Id == a.IdProducto);

                    tareaAdicional.Parciales.ForEach(p =>
                    {
                        decimal porcentaje = (!p.EliminadoConsumo && tareaAdicional.Duracion != 0) ? (decimal)((a.NumDiasTranscurridos - p.AmortizacionCBS) < tareaAdicional.Duracion ? (a.NumDiasTranscurridos - p.AmortizacionCBS) : tareaAdicional.Duracion) / (decimal)tareaAdicional.Duracion : 1;

                        var parcial_ = tarea.Parciales.FirstOrDefault(p_ => p_.Concepto == p.Concepto);
                        if (parcial_ != null)
                        {
                            montoCostoRealParcial = parcial_.MontoCostoReal > 0 ? parcial_.MontoCostoReal : montoCostoRealParcial;
                            var cantidadDiaria = Convert.ToDecimal(p.Cantidad) * porcentaje;
                        }
                    });
                });
            });
        }

        /// <summary>
        /// Clears the accumulators of grouping tasks, closes each one, rolls amounts up toward the
        /// root, and then runs up-and-down passes from the root level.
        /// </summary>
        private void CalcularTotalesAgrupadores(List<Tarea> tareas, ISession session)
        {
            // Unlike the plan version, only qualifying grouping tasks are zeroed here, and
            // amortization is not recalculated.
            var agrupadores = tareas.Where(t => t.EsAgrupador && t.CargaTrabajoReal > 0).ToList();

            agrupadores.SafeForEach(r =>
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

            // Closing and the sale-value recalculation run before any roll-up, so the upward
            // passes read their results.
            agrupadores.SafeForEach(r =>
            {
                r.CierreTarea();
                r.RecalculoCostosEnRelacionAValorVenta();
            });

            // nivel is the NivelCalculo of the first root grouping task in the list, or 0 when
            // none is a root; in RecalcularUno only the parent is passed, so nivel is nonzero only
            // when that parent is a root.
            var nivel = agrupadores.Where(t => t.IdPadre == null).Select(tarea => tarea.NivelCalculo).FirstOrDefault();
            // The flag stays false, so every roll-up in this method runs without quantities in
            // grouping tasks.
            bool cantidadesEnAgrupadores = false;
            agrupadores.SafeForEach(a =>
            {
                a.RecalcularMontosSubirHastaRaiz(cantidadesEnAgrupadores);
            });

            nivel = agrupadores.Where(t => t.IdPadre == null).Select(t => t.NivelCalculo).FirstOrDefault();
            // Every member of agrupadores already has positive workload, so in effect this selects
            // by level only.
            var agrupadoresDeMayorNivel = agrupadores.Where(t => t.NivelCalculo == nivel && t.CargaTrabajoReal > 0).ToList();

            agrupadoresDeMayorNivel.SafeForEach(a => {
                a.RecalcularMontosSubirHastaRaiz(cantidadesEnAgrupadores);
                a.RecalcularMontosBajarHastaHoja(c => { });
            });

            // The list is non-empty only when the root level is 1; a root level of 2, or nivel 0
            // with no root, skips this extra pass.
            agrupadoresDeMayorNivel = agrupadores.Where(t => t.NivelCalculo == nivel && t.NivelCalculo == 1).ToList();
            agrupadoresDeMayorNivel.SafeForEach(a => {
                a.RecalcularMontosSubirHastaRaiz(cantidadesEnAgrupadores);
                a.RecalcularMontosBajarHastaHoja(c => { });
            });
        }
    }
}
