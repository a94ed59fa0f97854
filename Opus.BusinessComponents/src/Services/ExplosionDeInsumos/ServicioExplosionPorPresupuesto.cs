/*
 * Builds budget-level explosions of concepts and works out the supplies of each budget grouping
 * row, extending ServicioExplosionPorConcepto. The constructor registers a unit of work in
 * ContainerService, and the methods that set ProyectoId resolve it from there and read its
 * ContenedorId. Public entry points explode concepts or grouping rows into activities, then hand
 * the results to private steps. Those steps match children to rows by IdRenglonPadre, sum MO, PU
 * and EQ amounts, and merge supplies into one entry per insumo id. The regenerate methods rebuild
 * each supply's standard unit weight, PsoUntTsStd, from its share of the chosen currency's total;
 * several methods change the rows passed in and return the same list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Jalrerex.Container;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Log;
using Opus.BusinessComponents.Services.ExplosionDeInsumos.Helpers;
using Opus.BusinessComponents.Services.ExplosionDeInsumos.Interface;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Jalrerex.Windows.ProjectSession;

namespace  Opus.BusinessComponents.Services.ExplosionDeInsumos
{
    public class ServicioExplosionPorPresupuesto: ServicioExplosionPorConcepto
    {
        public ServicioExplosionPorPresupuesto(string projectSessionId, ParametrosDeExplosionArgs parametrosDeExplosion)
            : base(projectSessionId, parametrosDeExplosion)
        {
            // Registers a unit of work for projectSessionId under IUnidadDeTrabajoParaExplosion;
            // GeneraSuministrosPresupuesto, CalculaSuministrosPorPresupuesto and
            // CalculaExplosionPorPresupuesto resolve that interface from ContainerService to read
            // ContenedorId.
            ContainerService.Registra<IUnidadDeTrabajoParaExplosion>(new UnidadDeTrabajoParaExplosion(projectSessionId));
        }

        /// <summary>
        /// Runs the full budget pipeline. It explodes the given concept ids, sums them into a
        /// budget, turns the budget rows into activities, merges each row's supplies, and then
        /// totals the supplies on the budget. The returned budget keeps escala in UnidadesTs, which
        /// RegeneraDistribucionesSuministrosPresupuesto compares with to decide whether the weights
        /// must be rebuilt.
        /// </summary>
        public PresupuestoParaSuministros GeneraSuministrosPresupuesto(IList<int> conceptosIds,
                                                                                     Periodicidad escala, 
                                                                                     TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                     bool cachea, 
                                                                                     bool ordenar)
        {
            PresupuestoParaSuministros presupuesto;
            IList<ActividadParaExplosion> actividades;
            ProjectLogger.BeginLog();
            // Concepts are exploded with the requested caching and ordering, then summed into a
            // budget whose rows are the exploded concepts themselves.
            presupuesto = CalculaExplosionPorPresupuesto(ExplotarConceptos(conceptosIds, cachea, ordenar), ordenar);
            presupuesto.ProyectoId = ContainerService.GetInstance<IUnidadDeTrabajoParaExplosion>().ContenedorId;
            // The activities are matched to rows by IdRenglonPadre inside
            // CalculaSuministrosPorAgrupador, so the rows must already be on presupuesto.Renglones
            // at this point.
            actividades = ExplotaRenglonesPresupuesto(presupuesto.Renglones); //Son los agrupadores
            presupuesto.ProyectoId = ContainerService.GetInstance<IUnidadDeTrabajoParaExplosion>().ContenedorId;
            CalculaSuministrosPorAgrupador(presupuesto.Renglones, actividades, tipoDeMoneda, ordenar);
            ProjectLogger.EndLog(null, MethodBase.GetCurrentMethod().DeclaringType, "---------------------------");
            // The per-row supplies are merged before this call, so the budget's rows already carry
            // their Suministros when it runs.
            SumaSuministrosEnPresupuesto(presupuesto, tipoDeMoneda);
            presupuesto.UnidadesTs = escala;
            return presupuesto;
        }

        public void RegeneraDistribucionesSuministrosPresupuesto(PresupuestoParaSuministros presupuesto,
                                                                 Periodicidad escala,TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            // Work happens only when the stored scale differs from escala; with equal scales the
            // budget is left untouched. The rows are re-exploded into activities so that each
            // row's supplies can be gathered again before the weights are recomputed.
            if (presupuesto.UnidadesTs != escala)
            {//Es necesario regenerar
               IList<ActividadParaExplosion> actividades = ExplotaRenglonesPresupuesto(presupuesto.Renglones);
               RecalculaDistribucionesDeSuministrosPorPresupuesto(presupuesto, actividades, tipoDeMoneda);
            }
        }

        /// <summary>
        /// This overload takes concept ids and explodes them with caching off before building the
        /// budget; the other overload starts from concepts that are already exploded.
        /// </summary>
        public PresupuestoParaExplosion ExplotarPorPresupuesto(IList<int> conceptosIds,bool ordenar)
        {
            return CalculaExplosionPorPresupuesto(ExplotarConceptos(conceptosIds, false, ordenar), ordenar);
        }

        public PresupuestoParaExplosion ExplotarPorPresupuesto(IList<ConceptoParaExplosion> conceptosExplo, bool ordenar)
        {
            return CalculaExplosionPorPresupuesto(conceptosExplo, ordenar);
        }

        /// <summary>
        /// The category amounts come from the concepts exploded under the grouping rows; the
        /// converted activities give the supplies.
        /// </summary>
        public IList<RenglonDePresupuesto> CalculaExplosionInsumosXAgrupadorDetallado(IList<RenglonDePresupuesto> agrupadores,
                                                                                      TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                      bool ordenar)
        {
            IList<ActividadParaExplosion> actividades;

            // Activities are built from the rows before the amount step; both the amount step and
            // the supply step tie children to rows by IdRenglonPadre equal to the row Id.
            actividades = ConvierteAgrupadoresEnConceptosParaExplosion(agrupadores);
            // The concept explosion is fetched by the rows' ids, and each row then gets its
            // ConceptosExplosion and its MO, PU, EQ and base amounts.
            CalculaExplosionPorAgrupador(agrupadores, ConceptosExplotadosDeAgrupadores(agrupadores.Select(a => a.Id).ToList()));
            //El enfoque del calculo de suministros es diferente pues la convergencia de suministros para sumarlar
            //no son agrupadas en las actividades, por tanto es necesario desglosar los programas y montos de suministros
            //de los suministros de los conceptos hacia sus agrupadores de renglon
            CalculaSuministrosPorAgrupador(agrupadores, actividades, tipoDeMoneda,ordenar);
            // The same list is returned, with its rows changed in place.
            return agrupadores;
        }

        /// <summary>
        /// Like CalculaExplosionInsumosXAgrupadorDetallado, but only the supply step runs, and the
        /// conversion honours cachea; row amounts are not recalculated. Every row then gets
        /// tipoDeEscalaDistribucion stored in ClquidTsEscala, and the same list comes back changed.
        /// </summary>
        public IList<RenglonDePresupuesto> CalculaProgramaSuministrosXAgrupadorDetallado(IList<RenglonDePresupuesto> agrupadores,
                                                                                         Periodicidad tipoDeEscalaDistribucion,
                                                                                         TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                         bool cachea,
                                                                                         bool ordenar)
        {
            IList<ActividadParaExplosion> actividades;
            actividades = ConvierteAgrupadoresEnConceptosParaExplosion(agrupadores,cachea);
            CalculaSuministrosPorAgrupador(agrupadores, actividades, tipoDeMoneda, ordenar);
            foreach (var a in agrupadores)
            {
                a.ClquidTsEscala = tipoDeEscalaDistribucion;
            }
            return agrupadores;
        }



        /// <summary>
        /// Rebuilds the supply weights of rows given through IActividadSuministrable. Unlike
        /// RegeneraDistribucionesSuministrosPresupuesto it has no scale check, so it recalculates
        /// on every call.
        /// </summary>
        public void RegeneraDistribucionesSuministrosXAgrupador(IList<IActividadSuministrable> agrupadores,
                                                                Periodicidad escala,
                                                                TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            IList<ActividadParaExplosion> actividades;
            actividades = ConvierteAgrupadoresEnConceptosParaExplosion(agrupadores);
            RecalculaDistribucionesDeSuministrosXAgrupador(agrupadores, actividades, tipoDeMoneda);
        }


        /// <summary>
        /// Explodes the concepts under the given grouping ids and splits the result by insumo and
        /// category. The same ids also decide which resources keep their own category in
        /// CalculaExplosionPorCategoria.
        /// </summary>
        public IList<DetalleExplosionPresupuesto> ExplotarPresupuestoPorCategorias(IList<int> agrupadoresConCatIds)
        {
            return CalculaExplosionPorCategoria(agrupadoresConCatIds, ConceptosExplotadosDeAgrupadores(agrupadoresConCatIds));
        }

        public IList<int> ObtenerIdsDeConceptosEnJerarquiaInferior(string projectSessionId, IActividadSuministrable agrupador)
        {
            // p_id stays null when projectSessionId is null or empty, and the lookup then runs
            // without a project id; otherwise NamespaceDeProyecto turns the session id into a
            // project id. This parameter is separate from the session id given to the constructor.
            int? p_id = null;
            if (string.IsNullOrEmpty(projectSessionId) == false)
            {
                p_id = NamespaceDeProyecto.ObtenerIdProyecto(projectSessionId);
            }

            // Both the row's own Id and its IdAgrupadorDerivado are passed on for the lookup of
            // concept ids below it.
            return EscoExplo.ExplotarInferioresXAgrupador(p_id, agrupador.Id, agrupador.IdAgrupadorDerivado);
        }

        /// <summary>
        /// Builds a budget straight from activities rather than from exploded concepts. IVA and
        /// base amounts are summed from the activities themselves, and MontoDirTs and MontoDirUs
        /// from the MndDirTs and MndDirUs of every activity's SuministrosConceptoDirecto.
        /// </summary>
        public PresupuestoParaSuministros CalculaSuministrosPorPresupuesto<TActividad>(IList<TActividad> actividades,
                                                                                       TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                       bool ordenar)
                                                                                       where TActividad : IActividadSuministrable
        {
            PresupuestoParaSuministros presupuesto;

            //La principla diferencia entre el metodo GetSum en este metodo y el calculado en el CalculaExplosionPorPresupuesto
            //es que los Sum se toman de los suministros de las actividades, ya que si se desea obtener de las contenidas en las actividades
            //el porcentaje de distribucion no concordara pues al momento de mezclarce se pierde la referencia de las actividades de origen
            //arrojando concordante, de ahi que se calcule de los suministros de las actividades.

            presupuesto = new PresupuestoParaSuministros
            {
                CapituloIVA = actividades.Sum(c => c.CapituloIVA),
                Renglones = new List<RenglonDePresupuesto>(),
                MontoBase = actividades.Sum(c => c.MontoBase),
                MontoDirTs = actividades.SelectMany(c => c.SuministrosConceptoDirecto).Sum(d => d.MndDirTs),
                MontoDirUs = actividades.SelectMany(c => c.SuministrosConceptoDirecto).Sum(d=>d.MndDirUs),
                ProyectoId = ContainerService.GetInstance<IUnidadDeTrabajoParaExplosion>().ContenedorId,

            };

            // Only items that are ActividadParaExplosion pass OfType, so any other
            // IActividadSuministrable implementation is left out of the supply step.
            CalculaSuministrosPorAgrupador(presupuesto.Renglones, actividades.OfType<ActividadParaExplosion>().ToList(), tipoDeMoneda, ordenar);
            // MO, PU and EQ supply totals are summed over presupuesto.Suministros; the include
            // predicates return true for any supply, so nothing is filtered out.
            presupuesto.MontoSumiMO = presupuesto.Suministros.Where(IncluyeSuministroPresupuestoMO).Sum(s => s.MndSumMO);
            presupuesto.MontoSumiPU = presupuesto.Suministros.Where(IncluyeSuministroPresupuestoPU).Sum(s => s.MndSumPU);
            presupuesto.MontoSumiEQ = presupuesto.Suministros.Where(IncluyeSuministroPresupuestoEQ).Sum(s => s.MndSumEQ);
            // Each supply's standard volume is its unit weight times NumRptos, so a weight of 2.5
            // with NumRptos of 4 gives 10.
            presupuesto.Suministros.ToList().ForEach(s =>
            {
                s.VolSumiStd = s.PsoUntTsStd * s.NumRptos;
            });
            return presupuesto;
        }

        /// <summary>
        /// Clears every budget supply's VolSumiStd, rebuilds the weights row by row, and sums MO,
        /// PU and EQ again. The volumes are then derived from PsoUntTsStd. That step must come last
        /// because it reads the weights the row pass has just set.
        /// </summary>
        private void RecalculaDistribucionesDeSuministrosPorPresupuesto(PresupuestoParaSuministros presupuesto,
                                                                   IList<ActividadParaExplosion> actividades,
                                                                   TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            presupuesto.Suministros.ToList().ForEach(s => s.VolSumiStd = 0);
            // Cast hands the rows over as IActividadSuministrable, so each row's Suministros gets
            // fresh weights from the shared per-row routine.
            RecalculaDistribucionesDeSuministrosXAgrupador(presupuesto.Renglones.Cast<IActividadSuministrable>().ToList(), actividades, tipoDeMoneda); //Hacer reclaculo por presupuesto
            presupuesto.MontoSumiMO = presupuesto.Suministros.Where(IncluyeSuministroActividadMO).Sum(s => s.MndSumMO);
            presupuesto.MontoSumiPU = presupuesto.Suministros.Where(IncluyeSuministroActividadPU).Sum(s => s.MndSumPU);
            presupuesto.MontoSumiEQ = presupuesto.Suministros.Where(IncluyeSuministroActividadEQ).Sum(s => s.MndSumEQ);
            presupuesto.Suministros.ToList().ForEach(s =>
            {
                s.VolSumiStd = s.PsoUntTsStd * s.NumRptos;
            });
        }

        /// <summary>
        /// For each row, collects the exploded details of every concept whose IdRenglonPadre equals
        /// the row's Id and sums them. MontoBase is the sum of the three parts, so MO 100, PU 50
        /// and EQ 25 give 175. A row with no matching concept ends with an empty ConceptosExplosion
        /// and zero amounts, and concepts whose parent matches no row are ignored.
        /// </summary>
        private void CalculaExplosionPorAgrupador(IList<RenglonDePresupuesto> agrupadores, IList<ConceptoParaExplosion> actividades)
        {
            ProjectLogger.Log("Calcula explosion agrupador....");
            agrupadores.ToList().ForEach(a =>
                                                 {
                                                     // SelectMany flattens the DCCExplotado lists of all
                                                     // matching concepts into one list, so a row with two
                                                     // concepts holding three details each ends with six.
                                                     a.ConceptosExplosion = actividades.Where(c => c.IdRenglonPadre == a.Id).SelectMany(c => c.DCCExplotado).ToList();
                                                     a.MontoMO = a.ConceptosExplosion.Sum(c => c.MontoMO);
                                                     a.MontoPU = a.ConceptosExplosion.Sum(c => c.MontoPU);
                                                     a.MontoEQ = a.ConceptosExplosion.Sum(c => c.MontoEQ);
                                                     a.MontoBase = a.MontoMO + a.MontoPU + a.MontoEQ;
                                                 });

        }

        /// <summary>
        /// Each row's SuministrosConcepto is replaced with the non-direct supplies of its child
        /// activities, and these are then merged by insumo id into the row's Suministros.
        /// Suministros is not emptied first, so the merge adds onto any entries it already holds.
        /// </summary>
        private void CalculaSuministrosPorAgrupador(IList<RenglonDePresupuesto> agrupadores,
                                                    IList<ActividadParaExplosion> actividades,
                                                    TipoDeMonedaImportesProgramas tipoDeMoneda, 
                                                    bool ordenar)
        {
            double reference = ProjectLogger.BeginLog();
            agrupadores.ToList().ForEach(a =>
            {
                a.SuministrosConcepto = new List<DetalleSuministroActividad>();
                actividades.Where(c => c.IdRenglonPadre == a.Id).ToList().ForEach(c => a.SuministrosConcepto.AddRange(c.SuministrosConceptoSinDirectos));
                // AcumulaSuministros keeps one Suministros entry per insumo id, even when several
                // child activities list the same insumo.
                AcumulaSuministros(a.Suministros, a.SuministrosConcepto);
            });
            ProjectLogger.EndLog(null, MethodBase.GetCurrentMethod().DeclaringType, " finalizado");
        }

        /// <summary>
        /// Gathers supplies the same way as CalculaSuministrosPorAgrupador. The difference is that
        /// every supply is exploded into inputs and resources before the merge, and the row's
        /// weights are then finalized.
        /// </summary>
        private void RecalculaDistribucionesDeSuministrosXAgrupador(IList<IActividadSuministrable> agrupadores,
                                                                    IList<ActividadParaExplosion> actividades,
                                                                    TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            double reference = ProjectLogger.BeginLog();
            agrupadores.ToList().ForEach(a =>
            {
                a.SuministrosConcepto = new List<DetalleSuministroActividad>();
                actividades.Where(c => c.IdRenglonPadre == a.Id).ToList().ForEach(c =>
                {
                    a.SuministrosConcepto.AddRange(c.SuministrosConceptoSinDirectos);
                });
                // Volumes are zeroed before the merge and before FinalizaDistribuciones, which
                // divides by VolSumiStd; a supply whose volume is still 0 after the merge gets a
                // weight of 0.
                a.Suministros.ToList().ForEach(s => s.VolSumiStd = 0); //Solo utilizaran utilizaran actividades mas no las directas

                ExplotaYAcumulaSuministros(a.Suministros, a.SuministrosConcepto);
                // Weights are computed one row at a time, so the grand total each share is taken
                // from covers only that row's supplies.
                FinalizaDistribuciones(a.Suministros, tipoDeMoneda);
            });
            ProjectLogger.EndLog(null, MethodBase.GetCurrentMethod().DeclaringType, " finalizado");
        }

        /// <summary>
        /// Merges each incoming supply into the accumulator entry with the same InsumoRef.Id,
        /// creating that entry through DomainFactory from the incoming supply when none exists.
        /// Entries are only added when no match is found, which keeps one per insumo id;
        /// SingleOrDefault would throw if the list passed in already held two entries for one id.
        /// Supplies for ids 7, 7 and 9 leave two entries, with the entry for 7 getting two
        /// AcumulaMontosSuministros calls.
        /// </summary>
        private void AcumulaSuministros<TDetalleSumiAcumulador, TDetalleSuministroSumando>(IList<TDetalleSumiAcumulador> acumSuministros, IList<TDetalleSuministroSumando> suministros) where TDetalleSumiAcumulador : DetalleSuministro where TDetalleSuministroSumando : DetalleSuministro
        {
            suministros.ToList().ForEach(ss =>
            {
                TDetalleSumiAcumulador acumSuministro = acumSuministros.Where(s => ss.InsumoRef.Id == s.InsumoRef.Id)
                                                              .SingleOrDefault();
                if (acumSuministro == null)
                {
                    acumSuministro = DomainFactory.GetInstance<TDetalleSumiAcumulador>(ss);
                    acumSuministros.Add(acumSuministro);
                }
                acumSuministro.AcumulaMontosSuministros(ss); //Se actualiza volumenes de actividad, mas no volumenes de renglon//
            });
        }
        /// <summary>
        /// Like AcumulaSuministros, but each supply is first exploded into its inputs and
        /// resources. Accumulation is keyed by the exploded insumo id. A new accumulator row is
        /// built from the supply's base constructor and takes the exploded item's insumo.
        /// </summary>
        private void ExplotaYAcumulaSuministros<TDetalleSumiAcumulador, TDetalleSuministroSumando>(IList<TDetalleSumiAcumulador> acumSuministros,IList<TDetalleSuministroSumando> suministros)
            where TDetalleSumiAcumulador :DetalleSuministro, new()
            where TDetalleSuministroSumando : DetalleSuministro, IDetalleExplosionableConcepto<TDetalleSuministroSumando>, new()
        {
            suministros.ToList().ForEach(ss =>
            {
                // One supply can expand into several exploded items, and items from different
                // supplies that share an insumo id land in the same entry.
                ExplodeSuministroInsumosYRecursos(ss).ForEach(n =>
                {
                    // SingleOrDefault expects at most one entry per insumo id; entries are added
                    // only when none is found, which keeps that true for entries created here.
                    TDetalleSumiAcumulador acumSuministro = acumSuministros.Where(s => n.Insumo.Id == s.InsumoRef.Id).SingleOrDefault();
                    if (acumSuministro == null)
                    {
                        // The new entry takes the exploded item's insumo, so its InsumoRef matches
                        // the key the lookup above uses for later items of the same insumo.
                        acumSuministro = DomainFactory.GetInstance<TDetalleSumiAcumulador>(ss.DetalleBaseConstructor());
                        acumSuministro.InsumoRef = n.Insumo;
                        acumSuministros.Add(acumSuministro);
                    }
                    acumSuministro.AcumulaMontosSuministros(n); //Se actualiza volumenes de actividad, mas no volumenes de renglon//
                });
            });
        }

        /// <summary>
        /// Sets the standard unit weight of each accumulated supply from its share of the grand
        /// total of the chosen currency's calculated amounts. The weight is the supply's percentage
        /// of the grand total divided by VolSumiStd. For example, an own total of 500, a grand
        /// total of 5000 and a volume of 10 give (100 * 500 / 5000) / 10 = 1.
        /// </summary>
        private void FinalizaDistribuciones<TDetalleSumiAcumulador>(IList<TDetalleSumiAcumulador> acumSuministros,
                                                                    TipoDeMonedaImportesProgramas tipoDeMoneda)
                                                                    where TDetalleSumiAcumulador : DetalleSuministro
        {
            // The grand total is taken once, before the loop, so every supply's share uses the
            // same divisor. When no supply has zero volume, weight times volume adds up to 100
            // across all supplies. Usd uses the ImporteMTsCal totals and TipoDefault the
            // ImporteUCal totals; any other currency value leaves every PsoUntTsStd as it was.
            decimal elementosCalculo;
            if (tipoDeMoneda == TipoDeMonedaImportesProgramas.Usd)
            {
                elementosCalculo = acumSuministros.Sum(s => s.ImporteMTsCal.Total);
                acumSuministros.ToList().ForEach(acumSuministro =>
                {
                    // A supply with zero volume, or a zero grand total, gets a weight of 0, so the
                    // division below never runs with a zero divisor.
                    if (acumSuministro.VolSumiStd == 0 || elementosCalculo == 0)
                    {
                        acumSuministro.PsoUntTsStd = 0;
                    }
                    else
                    {
                        acumSuministro.PsoUntTsStd = ((100 * acumSuministro.ImporteMTsCal.Total) / elementosCalculo) / acumSuministro.VolSumiStd;
                    }
                });
            }
            else if (tipoDeMoneda == TipoDeMonedaImportesProgramas.TipoDefault)
            {
                elementosCalculo = acumSuministros.Sum(s => s.ImporteUCal.Total);
                acumSuministros.ToList().ForEach(acumSuministro =>
                {
                    if (acumSuministro.VolSumiStd == 0 || elementosCalculo == 0)
                    {
                        acumSuministro.PsoUntTsStd = 0;
                    }
                    else
                    {
                        acumSuministro.PsoUntTsStd = ((100 * acumSuministro.ImporteUCal.Total) / elementosCalculo) / acumSuministro.VolSumiStd;
                    }
                });
            }
        }

        /// <summary>
        /// Wraps exploded concepts into a budget. IVA is summed first, and
        /// SumaExplosionEnPresupuesto receives the concepts while Renglones is still empty. Each
        /// concept then becomes a budget row in input order, and MO, PU and EQ are summed over all
        /// of them. MontoBase is not set here, and an empty concept list gives no rows and zero
        /// IVA, MO, PU and EQ.
        /// </summary>
        private PresupuestoParaExplosion CalculaExplosionPorPresupuesto(IList<ConceptoParaExplosion> conceptos,bool ordenar)
        {
            PresupuestoParaExplosion presupuesto;
            presupuesto = new PresupuestoParaExplosion
            {
                CapituloIVA = conceptos.Sum(c => c.CapituloIVA),
                Renglones = new List<RenglonDePresupuesto>()
            };
            SumaExplosionEnPresupuesto(presupuesto, conceptos, ordenar);
            foreach (var item in conceptos)
            {
                presupuesto.Renglones.Add(item);
            }
            presupuesto.MontoMO = conceptos.Sum(c => c.MontoMO);
            presupuesto.MontoPU = conceptos.Sum(c => c.MontoPU);
            presupuesto.MontoEQ = conceptos.Sum(c => c.MontoEQ);
            // ProyectoId relies on the unit of work that the constructor registered.
            presupuesto.ProyectoId = ContainerService.GetInstance<IUnidadDeTrabajoParaExplosion>().ContenedorId;
            return presupuesto;
        }

        /// <summary>
        /// Retags the exploded resources of the given concepts, then groups them by insumo id.
        /// Every resource whose IdRenglonPadre is not among agrupadoresConCatIds has its
        /// CategoriaDeInsumo overwritten with "OT" in place, so those resource objects keep that
        /// change afterwards; the others keep their own category.
        /// </summary>
        private IList<DetalleExplosionPresupuesto> CalculaExplosionPorCategoria(IList<int> agrupadoresConCatIds, IList<ConceptoParaExplosion> conceptosExplotados)
        {
            string categoria;
            List<DetalleExplosionPresupuesto> resultado;
            conceptosExplotados.ToList().ForEach(c =>
                                                         {
                                                             c.DCRExplotado.ToList().ForEach(r =>
                                                                                                     {
                                                                                                         if (agrupadoresConCatIds.Contains(r.IdRenglonPadre) == false)
                                                                                                         {
                                                                                                             categoria = "OT";
                                                                                                         }
                                                                                                         else
                                                                                                         {
                                                                                                            categoria = r.CategoriaDeInsumo;
                                                                                                         }
                                                                                                         r.CategoriaDeInsumo = categoria;
                                                                                                     });
                                                         });

            // resultado holds one entry per insumo id; its amounts and explained resources are then
            // summed from every resource of that insumo.
            var recursos = conceptosExplotados.SelectMany(c => c.DCRExplotado).ToList();
            resultado = new List<DetalleExplosionPresupuesto>();
            recursos.ForEach(r =>
                                                                                         {
                                                                                             // AcumulaExplosion seeds a new entry with the first
                                                                                             // resource's amounts; the full sums below overwrite
                                                                                             // them, so the seed values do not end up in the
                                                                                             // result.
                                                                                             AcumulaExplosion(resultado, (DetalleExplosionRecurso)r);
                                                                                         });

            // For example, resources of insumo 12 with MO 30 tagged "OT" and MO 20 tagged with
            // another category give an entry with MontoMO 50 and both resources in
            // RecursosExplotados. A category named "OT" in CategoriasInsumosYRecursos then gets
            // MontoMO 30, and a category whose Nombre matches no resource gets 0.
            resultado.ForEach(de =>
                                      {
                                          de.MontoMO = recursos.Where(r => r.InsumoRef.Id == de.InsumoRef.Id).Sum(d => d.MontoMO);
                                          de.MontoEQ = recursos.Where(r => r.InsumoRef.Id == de.InsumoRef.Id).Sum(d => d.MontoEQ);
                                          de.MontoPU = recursos.Where(r => r.InsumoRef.Id == de.InsumoRef.Id).Sum(d => d.MontoPU);
                                          // RecursosExplotados is appended to, not replaced; the
                                          // entries here come from AcumulaExplosion, which creates
                                          // them with an empty list.
                                          de.RecursosExplotados.AddRange(recursos.Where(r => r.InsumoRef.Id == de.InsumoRef.Id));
                                          de.CategoriasInsumosYRecursos.ToList().ForEach(i =>
                                                                                             {
                                                                                                i.MontoMO = de.RecursosExplotados.Where(r => r.CategoriaDeInsumo == i.Nombre).Sum(r=>r.MontoMO);
                                                                                                i.MontoEQ = de.RecursosExplotados.Where(r => r.CategoriaDeInsumo == i.Nombre).Sum(r=>r.MontoEQ);
                                                                                                i.MontoPU = de.RecursosExplotados.Where(r => r.CategoriaDeInsumo == i.Nombre).Sum(r=>r.MontoPU);
                                                                                                });

                                      });
            return resultado;
        }

        /// <summary>
        /// Explodes each detail twice, once through ExplodeExplosionInsumosYRecursos and once
        /// through the SinRendimiento variant, and adds both results into one accumulator per
        /// insumo id. An insumo reached both ways therefore gets a single entry with both amounts
        /// summed. A new entry starts from empty Monto totals and takes VolUntTsStd from the first
        /// item that creates it; later items only add to ImporteMTsCal and ImporteUCal.
        /// </summary>
        private void ExplotaYAcumulaExplosion<TDetalleExploAcumulador, TDetalleExploSumando>(IList<TDetalleExploAcumulador> acumExplosion, IList<TDetalleExploSumando> explosion)
            where TDetalleExploAcumulador : DetalleExplosionBase, new()
            where TDetalleExploSumando : DetalleExplosionBase, IDetalleExplosionableConcepto<TDetalleExploSumando>, new()
        {
            explosion.ToList().ForEach(dc =>
                                               {
                                                   ExplodeExplosionInsumosYRecursos(dc).ForEach(de =>
                                                                                                    {
                                                                                                        var deP = acumExplosion.Where(dp => de.Insumo.Id == dp.InsumoRef.Id).SingleOrDefault();
                                                                                                        if (deP == null)
                                                                                                        {
                                                                                                            deP = new TDetalleExploAcumulador
                                                                                                            {
                                                                                                                InsumoRef = de.Insumo,
                                                                                                                VolUntTsStd = de.VolUntTsStd,
                                                                                                                ImporteMTsCal = new Monto(),
                                                                                                                ImporteUCal = new Monto(),
                                                                                                                RecursosExplotados = new List<DetalleExplosionRecurso>(),
                                                                                                            };
                                                                                                            acumExplosion.Add(deP);
                                                                                                        }


                                                                                                        deP.ImporteMTsCal += de.ImporteMTsCal;
                                                                                                        deP.ImporteUCal += de.ImporteUCal;
                                                                                                    });

                                                   ExplodeExplosionInsumosYRecursosSinRendimiento(dc).ForEach(de =>
                                                                                                    {
                                                                                                        var deP = acumExplosion.Where(dp => de.Insumo.Id == dp.InsumoRef.Id).SingleOrDefault();
                                                                                                        if (deP == null)
                                                                                                        {
                                                                                                            deP = new TDetalleExploAcumulador
                                                                                                            {
                                                                                                                InsumoRef = de.Insumo,
                                                                                                                VolUntTsStd = de.VolUntTsStd,
                                                                                                                ImporteMTsCal = new Monto(),
                                                                                                                ImporteUCal = new Monto(),
                                                                                                                RecursosExplotados = new List<DetalleExplosionRecurso>(),
                                                                                                            };
                                                                                                            acumExplosion.Add(deP);
                                                                                                        }


                                                                                                        deP.ImporteMTsCal += de.ImporteMTsCal;
                                                                                                        deP.ImporteUCal += de.ImporteUCal;
                                                                                                    });
                                                 });
        }

        /// <summary>
        /// Finds the entry for dc's insumo id, or creates one that copies dc's MO, PU and EQ
        /// amounts and has an empty RecursosExplotados list. An entry that already exists is
        /// returned unchanged, and nothing is added to it, so callers that need totals must sum
        /// them separately.
        /// </summary>
        private TDetalleExploAcumulador AcumulaExplosion<TDetalleExploAcumulador, TDetalleExploSumando>(IList<TDetalleExploAcumulador> explosion, TDetalleExploSumando dc)
            where TDetalleExploAcumulador : DetalleExplosionBase, new()
            where TDetalleExploSumando : DetalleExplosionBase
        {
            var deP = explosion.Where(dp1 => dc.InsumoRef.Id == dp1.InsumoRef.Id).SingleOrDefault();
            if (deP == null)
            {
                deP = new TDetalleExploAcumulador
                {
                    InsumoRef = dc.InsumoRef,
                    MontoMO = dc.MontoMO,
                    MontoPU = dc.MontoPU,
                    MontoEQ = dc.MontoEQ,
                    RecursosExplotados = new List<DetalleExplosionRecurso>()
                };
                explosion.Add(deP);
            }
            return deP;
        }


        /// <summary>
        /// Each include predicate returns true for any supply, so a Where that uses it keeps every
        /// element; there is one for each amount column (MO, PU, EQ) and each supply kind.
        /// </summary>
        private bool IncluyeSuministroPresupuestoMO(DetalleSuministroPresupuesto d)
        {
            return true;
        }

        private bool IncluyeSuministroPresupuestoPU(DetalleSuministroPresupuesto d)
        {
            return true;
        }

        private bool IncluyeSuministroPresupuestoEQ(DetalleSuministroPresupuesto d)
        {
            return true;
        }

        /// <summary>
        /// Used by RecalculaDistribucionesDeSuministrosPorPresupuesto; like the budget predicates,
        /// each of these returns true.
        /// </summary>
        private bool IncluyeSuministroActividadMO(DetalleSuministroActividad d)
        {
            return true;
        }

        private bool IncluyeSuministroActividadPU(DetalleSuministroActividad d)
        {
            return true;
        }

        private bool IncluyeSuministroActividadEQ(DetalleSuministroActividad d)
        {
            return true;
        }

        /// <summary>
        /// The grouping-row variants likewise return true for any supply they receive.
        /// </summary>
        private bool IncluyeSuministroAgrupadorMO(DetalleSuministroActividad d)
        {
            return true;
        }

        private bool IncluyeSuministroAgrupadorPU(DetalleSuministroActividad d)
        {
            return true;
        }

        private bool IncluyeSuministroAgrupadorEQ(DetalleSuministroActividad d)
        {
            return true;
        }
    }
}
