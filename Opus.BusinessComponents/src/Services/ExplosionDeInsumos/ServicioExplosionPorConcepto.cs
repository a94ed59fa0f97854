/*
 * Turns budget rows into per-resource details by walking each row's unit-price analysis, opening
 * compound resources recursively when the explosion level allows it. Two paths share that walk.
 * ExplotarConceptos gives each concept quantities per unit and for its whole quantity, and totals
 * them on a new PresupuestoParaExplosion. CalculaProgramaSuministrosXConcepto builds supplies from
 * each activity's scheduled quantity, spreads them over a period distribution, and sets period
 * percentages only after all totals are known. The totals are copied onto the rows' own budgets. A
 * DTO concept finds its analysis only if ObtenerConceptos loaded it earlier on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons.Data.Programacion;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos
{
    /// <summary>
    /// Explodes budget concepts into the resources of their unit-price analyses: the quantity of
    /// each resource per unit of concept (CantidadUnitaria) and for the concept's whole quantity
    /// (Cantidad), going down through compound resources as far as the explosion level asks.
    /// The supply programme spreads those quantities over the activity's distribution.
    /// </summary>
    public class ServicioExplosionPorConcepto
    {
        /// <summary>
        /// Filled by ObtenerConceptos and keyed by the analysis Oid. ObtenerMatriz looks DTO
        /// concepts up here, so a ConceptoParaExplosion built elsewhere finds no analysis and
        /// explodes to nothing. Entries are never removed, and a later load of the same Oid
        /// overwrites the earlier one.
        /// </summary>
        private readonly Dictionary<int, Recurso> matricesPorConcepto = new Dictionary<int, Recurso>();
        private CalculosDecimalesInfo decInfo;

        public ServicioExplosionPorConcepto(string projectSessionId, ParametrosDeExplosionArgs parametrosDeExplosion)
        {
            ProjectSessionId = projectSessionId;
            ParametrosDeExplosion = parametrosDeExplosion;
        }

        protected string ProjectSessionId { get; private set; }

        protected ParametrosDeExplosionArgs ParametrosDeExplosion { get; private set; }

        protected CalculosDecimalesInfo DecInfo
        {
            get
            {
                // Loaded from the project's repository on first use and kept for the life of the
                // instance. Concepts and activities that already carry a DecInfo keep their own.
                if (decInfo == null)
                {
                    decInfo = new NHProyectoPropuestaRepository(ProjectSessionId).ObtenerInformacionDeDecimales();
                }
                return decInfo;
            }
        }

        /// <summary>
        /// Explodes the concepts with the given row ids; an empty list takes every concept of the
        /// budget.
        /// </summary>
        public IList<ConceptoParaExplosion> ExplotarConceptos(IList<int> conceptosIds, bool cachea, bool ordenar)
        {
            return ExplotarConceptosConOrigen(conceptosIds, cachea, ordenar, FiltroOrigenRenglon.Todos);
        }

        public IList<ConceptoParaExplosion> ExplotarConceptosConOrigen(IList<int> conceptosIds, bool cachea, bool ordenar, FiltroOrigenRenglon origen)
        {
            // The DTOs are loaded first so that their analyses are registered before the explosion
            // looks them up.
            IList<ConceptoParaExplosion> conceptos = ObtenerConceptos(ProjectSessionId, conceptosIds, origen);
            ExplotarConceptos(conceptos.Cast<IConceptoExplosionable>().ToList(), cachea, ordenar);
            return conceptos;
        }

        /// <summary>
        /// Fills DetallesExplosionables of each concept (a budget row or a ConceptoParaExplosion)
        /// with one detail per resource, and totals the explosion on a shared budget.
        /// </summary>
        public PresupuestoParaExplosion ExplotarConceptos(IList<IConceptoExplosionable> conceptos, bool cachea, bool ordenar)
        {
            // One budget per call collects the totals, and every concept in the list adds to it
            // whatever its own budget is.
            var presupuesto = new PresupuestoParaExplosion();
            foreach (IConceptoExplosionable concepto in conceptos)
            {
                if (concepto.DecInfo == null)
                {
                    concepto.DecInfo = DecInfo;
                }
                // A budget row's budget is its sheet; the explosion DTOs get this one.
                if (!(concepto is RenglonDePresupuesto))
                {
                    concepto.Presupuesto = presupuesto;
                }
                // Clearing first makes a repeated call replace the details rather than add to
                // them.
                concepto.DetallesExplosionables.Clear();
                // When no analysis is known, ObtenerMatriz returns null and ExplotaMatriz yields
                // no parts, so the concept gets no details and adds zero to the totals.
                foreach (var parte in ExplotaMatriz(ObtenerMatriz(concepto)))
                {
                    var detalle = new DetalleExplosionConcepto
                    {
                        DecInfo = concepto.DecInfo,
                        ConceptoExplosionable = concepto,
                        RecursoExplosionable = parte.Recurso,
                        CantidadUnitaria = parte.Cantidad,
                        ExplosionRecurso = CreaExplosionRecurso(parte, concepto.DecInfo)
                    };
                    // The quantity for the whole concept, rounded half away from zero to the
                    // matrix-quantity decimals. For example, 0.125 per unit times 3 units is
                    // 0.375, which becomes 0.38 with 2 decimals. CantidadUnitaria keeps the
                    // unrounded per-unit sum.
                    detalle.Cantidad = Math.Round(parte.Cantidad * concepto.Cantidad, (int)concepto.DecInfo.CantidadesEnMatrices, MidpointRounding.AwayFromZero);
                    detalle.CantidadOriginal = detalle.Cantidad;
                    LlenaBaseDePorcentaje(detalle, parte, concepto.DecInfo);
                    concepto.DetallesExplosionables.Add(detalle);
                }
                // The sums below are taken after FiltraYOrdena, over the details it leaves.
                FiltraYOrdena(concepto, ordenar);
                // CostoDirectoTotal and ImporteExplosion receive the same sum.
                presupuesto.CostoDirectoTotal += concepto.DetallesExplosionables.Sum(d => d.Importe);
                presupuesto.ImporteExplosion += concepto.DetallesExplosionables.Sum(d => d.Importe);
                presupuesto.ImporteExplosionMn += concepto.DetallesExplosionables.Sum(d => d.ImporteMn);
                presupuesto.ImporteExplosionMe += concepto.DetallesExplosionables.Sum(d => d.ImporteMe);
            }
            // Only budgets other than this shared one receive the totals. DTO concepts point at it
            // and are skipped, while budget rows pass their own sheets.
            PonTotalesEnPresupuestos(conceptos.Select(c => c.Presupuesto), presupuesto);
            return presupuesto;
        }

        /// <summary>
        /// The budget's concept rows as explosion DTOs, limited to the given ids (all when empty)
        /// and to the origin asked for.
        /// </summary>
        public IList<ConceptoParaExplosion> ObtenerConceptos(string projectSessionId, IList<int> conceptosIds, FiltroOrigenRenglon origen)
        {
            // Only unit-price rows are read, so grouping rows never become concepts here.
            var renglones = new NHHojaDePresupuestoRepository(projectSessionId).ObtenerRenglonesPorTipo(TipoDeRenglonPresupuesto.PrecioUnitario);
            var conceptos = new List<ConceptoParaExplosion>();
            foreach (RenglonDePresupuesto renglon in renglones)
            {
                // A null or empty id list keeps every row; otherwise a row is matched on its own
                // Oid, not on the Oid of its analysis.
                if (conceptosIds != null && conceptosIds.Count > 0 && !conceptosIds.Contains(renglon.Oid))
                    continue;
                if (!CumpleOrigen(renglon.Origen, origen))
                    continue;
                if (renglon.Concepto != null)
                {
                    // Registering the analysis lets ObtenerMatriz find it later by ConceptoOid. A
                    // row without an analysis gets ConceptoOid 0 and is looked up under 0.
                    matricesPorConcepto[renglon.Concepto.Oid] = renglon.Concepto;
                }
                conceptos.Add(new ConceptoParaExplosion
                {
                    DecInfo = DecInfo,
                    Oid = renglon.Oid,
                    ConceptoOid = renglon.Concepto == null ? 0 : renglon.Concepto.Oid,
                    Tipo = renglon.Tipo,
                    ClaveDeRenglon = renglon.ClaveDeRenglon,
                    Origen = renglon.Origen,
                    Renglon = renglon,
                    IdRenglonPadre = renglon.RenglonPadre == null ? 0 : renglon.RenglonPadre.Oid,
                    Cantidad = renglon.Cantidad,
                    CostoBase = renglon.CostoBase,
                    CostoBaseMn = renglon.CostoBaseMn,
                    CostoBaseMe = renglon.CostoBaseMe,
                    PrecioUnitario = renglon.PrecioUnitario,
                    PrecioUnitarioMonedaNacional = renglon.PrecioUnitarioMonedaNacional,
                    PrecioUnitarioMonedaExtranjera = renglon.PrecioUnitarioMonedaExtranjera
                });
            }
            return conceptos;
        }

        /// <summary>
        /// Supply programme of every given activity: its resources spread over the activity's
        /// distribution at the chosen scale.
        /// </summary>
        public IList<RenglonDePresupuesto> CalculaProgramaSuministrosXActividadCompleto(IList<RenglonDePresupuesto> actividades, Periodicidad escala,
                                                                                        TipoDeMonedaImportesProgramas tipoDeMoneda, bool ordenar)
        {
            // A null recursos programs every resource, and the same list comes back with each
            // row's DetallesExplosionables filled.
            CalculaProgramaSuministrosXConcepto(actividades, null, escala, tipoDeMoneda, ordenar);
            return actividades;
        }

        /// <summary>
        /// Like CalculaProgramaSuministrosXActividadCompleto; when recursos is given only those
        /// resources are programmed.
        /// </summary>
        public void CalculaProgramaSuministrosXConcepto(IList<RenglonDePresupuesto> actividades, IList<IRecursoExplosionable> recursos, Periodicidad escala,
                                                        TipoDeMonedaImportesProgramas tipoDeMoneda, bool ordenar)
        {
            // The totals of this call. They reach the rows' budgets through
            // PonTotalesEnPresupuestos before the percentages are set.
            var presupuesto = new PresupuestoParaSuministros();
            foreach (RenglonDePresupuesto renglon in actividades)
            {
                IActividadSuministrable actividad = renglon;
                if (actividad.DecInfo == null)
                {
                    actividad.DecInfo = DecInfo;
                }
                actividad.DetallesExplosionables.Clear();
                // Can be null, in which case supplies get quantities and amounts but no period
                // values.
                IDictionary<DateTime, decimal> distribucion = ObtenerDistribucion(actividad, escala);
                // Reads the row's analysis directly, so no earlier ObtenerConceptos is needed on
                // this path.
                foreach (var parte in ExplotaMatriz(renglon.Concepto))
                {
                    // Resources are matched by Oid, and parts whose resource is not in the list
                    // are dropped before any supply is built.
                    if (recursos != null && !recursos.Any(r => r.Oid == parte.Recurso.Oid))
                        continue;
                    var suministro = new DetalleSuministroActividad
                    {
                        DecInfo = actividad.DecInfo,
                        ConceptoExplosionable = actividad,
                        RecursoExplosionable = parte.Recurso,
                        CantidadUnitaria = parte.Cantidad,
                        ExplosionRecurso = CreaExplosionRecurso(parte, actividad.DecInfo),
                        FechaInicio = actividad.FechaInicio,
                        FechaFin = actividad.FechaFin,
                        Esfuerzo = actividad.Esfuerzo,
                        EstaProgramada = actividad.EstaProgramada
                    };
                    // Based on the activity's scheduled quantity rather than its budget quantity,
                    // and rounded the same way as the concept explosion.
                    suministro.Cantidad = Math.Round(parte.Cantidad * actividad.CantidadProgramada, (int)actividad.DecInfo.CantidadesEnMatrices, MidpointRounding.AwayFromZero);
                    suministro.CantidadOriginal = suministro.Cantidad;
                    LlenaBaseDePorcentaje(suministro, parte, actividad.DecInfo);
                    if (distribucion != null)
                    {
                        foreach (var periodo in distribucion)
                        {
                            // The period quantity is left unrounded: the per-unit quantity times
                            // the distribution's value for that period. For example, 2 per unit
                            // with a value of 10 gives 20.
                            decimal cantidad = parte.Cantidad * periodo.Value;
                            // A percentage resource is programmed by amount: the period quantity
                            // times its unit cost, rounded to the cost decimals. For example, 0.05
                            // × 1,200.00 gives 60.00. Other resources are programmed by quantity.
                            if (suministro.EsPorcentaje)
                            {
                                suministro.PonDistribucionImporte(periodo.Key, suministro.CostoUnitario, Math.Round(cantidad * suministro.CostoUnitario, (int)actividad.DecInfo.Costos, MidpointRounding.AwayFromZero), tipoDeMoneda);
                            }
                            else
                            {
                                suministro.PonDistribucionCantidad(periodo.Key, cantidad, tipoDeMoneda);
                            }
                        }
                    }
                    actividad.DetallesExplosionables.Add(suministro);
                }
                FiltraYOrdena(actividad, ordenar);
                presupuesto.ImporteExplosion += actividad.DetallesExplosionables.Sum(d => d.Importe);
                presupuesto.ImporteExplosionMn += actividad.DetallesExplosionables.Sum(d => d.ImporteMn);
                presupuesto.ImporteExplosionMe += actividad.DetallesExplosionables.Sum(d => d.ImporteMe);
            }
            // This second pass runs only after every activity has added to the totals and those
            // totals are on the budgets, so the percentages see complete sums.
            PonTotalesEnPresupuestos(actividades.Select(a => ((IActividadSuministrable)a).Presupuesto), presupuesto);
            foreach (RenglonDePresupuesto renglon in actividades)
            {
                foreach (var suministro in ((IActividadSuministrable)renglon).DetallesExplosionables)
                {
                    // ToList takes a snapshot of the dates, so the loop is not affected by changes
                    // the calls make to the dictionary.
                    foreach (DateTime fecha in suministro.DistribucionCantidades.Keys.ToList())
                    {
                        suministro.PonDistribucionPorcentajes(fecha, tipoDeMoneda);
                        suministro.PonDistribucionPorcentajesATotal(fecha, tipoDeMoneda);
                    }
                }
            }
        }

        /// <summary>
        /// The sheets the rows belong to carry the explosion's total, which each detail's share is
        /// taken from.
        /// </summary>
        private static void PonTotalesEnPresupuestos(IEnumerable<IPresupuestoExplosionableBase> destinos, IPresupuestoExplosionableBase totales)
        {
            // Nulls and the totals object itself are skipped, and Distinct drops repeated budgets,
            // since many rows can share one sheet.
            foreach (var destino in destinos.Where(d => d != null && d != totales).Distinct())
            {
                destino.ImporteExplosion = totales.ImporteExplosion;
                destino.ImporteExplosionMn = totales.ImporteExplosionMn;
                destino.ImporteExplosionMe = totales.ImporteExplosionMe;
            }
        }

        /// <summary>
        /// The resource breakdown of one exploded part: the resource with its quantity per unit
        /// of the analysis that holds it.
        /// </summary>
        private static DetalleExplosionRecurso CreaExplosionRecurso(ParteExplotada parte, CalculosDecimalesInfo decInfo)
        {
            var explosionRecurso = new DetalleExplosionRecurso
            {
                DecInfo = decInfo,
                RecursoExplosionable = parte.Recurso,
                RecursoPadre = parte.RecursoPadre
            };
            // CantidadEnPadre is summed within the analyses that hold the resource directly,
            // without the outer factors. For example, 3 per unit of a compound that is used 2 per
            // unit of the concept gives 3 here and 6 in Cantidad.
            explosionRecurso.Cantidad = parte.CantidadEnPadre;
            LlenaBaseDePorcentaje(explosionRecurso, parte, decInfo);
            return explosionRecurso;
        }

        /// <summary>
        /// A percentage's unit cost is the amount of the components it applies to, per unit of
        /// the analysis that holds it.
        /// </summary>
        private static void LlenaBaseDePorcentaje(DetalleExplosionBase detalle, ParteExplotada parte, CalculosDecimalesInfo decInfo)
        {
            // Only percentages have a base, so nothing is added for any other resource.
            if (parte.Base == null)
                return;
            foreach (RecursoComponente componente in parte.Base)
            {
                var baseDelPorcentaje = new DetalleExplosionRecurso
                {
                    DecInfo = decInfo,
                    RecursoExplosionable = componente.Recurso,
                    RecursoPadre = parte.RecursoPadre
                };
                // Each base component keeps its quantity per unit of the analysis that holds the
                // percentage.
                baseDelPorcentaje.Cantidad = componente.Cantidad;
                detalle.DetallesExplosionables.Add(baseDelPorcentaje);
            }
        }

        private Recurso ObtenerMatriz(IConceptoExplosionable concepto)
        {
            // A budget row carries its own analysis. A DTO has to find its analysis in the map
            // that ObtenerConceptos fills, and gets null if it is not there.
            var renglon = concepto as RenglonDePresupuesto;
            if (renglon != null)
            {
                return renglon.Concepto;
            }
            Recurso matriz;
            matricesPorConcepto.TryGetValue(concepto.ConceptoOid, out matriz);
            return matriz;
        }

        /// <summary>
        /// The resources of an analysis with their quantity per unit of it, summed per resource.
        /// A compound resource is opened (its quantities multiplied by the compound's) when the
        /// explosion level goes below the first level.
        /// </summary>
        protected IList<ParteExplotada> ExplotaMatriz(Recurso matriz)
        {
            var partes = new List<ParteExplotada>();
            // No analysis, or an analysis without a matrix, gives an empty list.
            if (matriz != null && matriz.Matriz != null)
            {
                // Starts with factor 1 at level 1. The set holds the analyses on the current path.
                ExplotaMatriz(matriz, 1.0m, 1, partes, new HashSet<int>());
            }
            return partes;
        }

        private void ExplotaMatriz(Recurso padre, decimal factor, int nivel, List<ParteExplotada> partes, HashSet<int> enCamino)
        {
            // A compound already being opened higher up the path is not opened again, which stops
            // cycles. It is removed on the way out, so the same compound can still be opened in
            // another branch.
            enCamino.Add(padre.Oid);
            foreach (RecursoComponente componente in padre.Matriz.ObtieneComponentes())
            {
                Recurso recurso = componente.Recurso;
                if (recurso == null)
                    continue;
                // The quantity per unit of the top concept. For example, a compound used 2 per
                // unit that holds 0.5 of a resource gives 1.0 of that resource.
                decimal cantidad = componente.Cantidad * factor;
                // A compound that would repeat the path is kept as a resource of its own instead
                // of being opened.
                if (DebeAbrir(recurso, nivel) && !enCamino.Contains(recurso.Oid))
                {
                    ExplotaMatriz(recurso, cantidad, nivel + 1, partes, enCamino);
                    continue;
                }
                // A percentage applies to the components of its own analysis, so it is summed only
                // with the same percentage of the same analysis.
                var parte = partes.FirstOrDefault(p => (p.Recurso == recurso || (recurso.Oid != 0 && p.Recurso.Oid == recurso.Oid))
                                                       && (!recurso.EsPorcentaje || p.RecursoPadre == padre));
                // A match needs the same object or, when the Oid is not 0, the same Oid, so
                // resources with Oid 0 merge only with the same instance. Without a match a new
                // part starts, with the current analysis as its parent.
                if (parte == null)
                {
                    parte = new ParteExplotada { Recurso = recurso, RecursoPadre = padre };
                    if (recurso.EsPorcentaje)
                    {
                        // The base is taken once, when the part is created: the non-percentage
                        // components of the same analysis that have the type the percentage
                        // applies to and are not excluded.
                        TipoDeRecurso tipoBase = componente.ComponentePorcentaje.ObtenerTipoDeRecursoParaPorcentaje();
                        parte.Base = padre.Matriz.ObtieneComponentes()
                            .Where(c => c.Recurso != null && !c.Recurso.EsPorcentaje && c.Recurso.Tipo == tipoBase && !c.ExcluirDelCalculoDePorcentajes)
                            .ToList();
                    }
                    partes.Add(parte);
                }
                // Both quantities accumulate, so a resource found in several places is summed:
                // Cantidad with the outer factors, CantidadEnPadre without them.
                parte.Cantidad += cantidad;
                parte.CantidadEnPadre += componente.Cantidad;
            }
            enCamino.Remove(padre.Oid);
        }

        /// <summary>
        /// Whether a compound resource met at the given depth is opened into its own components.
        /// </summary>
        private bool DebeAbrir(Recurso recurso, int nivel)
        {
            // Only compounds with a non-empty matrix can be opened.
            if (recurso.Composicion != ComposicionDeRecurso.Compuesto || recurso.Matriz == null || recurso.Matriz.Count == 0)
                return false;
            // The listed levels never open a compound. CompuestosPrimerNivel opens only compounds
            // found directly in the concept's analysis, and any other level opens them at every
            // depth.
            switch (ParametrosDeExplosion.NivelExplosion)
            {
                case NivelDeExplosion.PrimerNivel:
                case NivelDeExplosion.RecursosCompuestos:
                case NivelDeExplosion.Actividad:
                case NivelDeExplosion.SoloReferenciadosEnExplosion:
                    return false;
                case NivelDeExplosion.CompuestosPrimerNivel:
                    return nivel == 1;
                default:
                    return true;
            }
        }

        private void FiltraYOrdena<TDetalle>(IEntidadConExplosionAjustable<TDetalle> entidad, bool ordenar) where TDetalle : DetalleExplosionBase
        {
            HashSet<TipoDeRecurso> tipos = ParametrosDeExplosion.TiposDeRecursoAdmitidos;
            // With SoloSeleccionados and a type set, the details are handed the admitted types.
            // Otherwise, when ordering is asked, the types already present are passed with
            // ordering on. With neither, the details stay as they are.
            if (tipos != null && ParametrosDeExplosion.SoloSeleccionados)
            {
                entidad.OrdenaYFiltraDetallesExplosionables(tipos, ordenar);
            }
            else if (ordenar)
            {
                entidad.OrdenaYFiltraDetallesExplosionables(new HashSet<TipoDeRecurso>(entidad.DetallesExplosionables.Select(d => d.RecursoExplosionable.TipoDeNaturaleza)), true);
            }
        }

        private static bool CumpleOrigen(OrigenRenglon origenRenglon, FiltroOrigenRenglon filtro)
        {
            switch (filtro)
            {
                case FiltroOrigenRenglon.Presupuesto:
                    return origenRenglon == OrigenRenglon.Presupuesto;
                case FiltroOrigenRenglon.FueraDeCatalogo:
                    return origenRenglon == OrigenRenglon.FueraDeCatalogo;
                default:
                    return true;
            }
        }

        private static IDictionary<DateTime, decimal> ObtenerDistribucion(IActividadSuministrable actividad, Periodicidad escala)
        {
            // Any scale other than weekly, fortnightly or monthly, Diaria included, uses the daily
            // distribution.
            switch (escala)
            {
                case Periodicidad.Semanal:
                    return actividad.DistribucionSemanal;
                case Periodicidad.Quincenal:
                    return actividad.DistribucionQuincenal;
                case Periodicidad.Mensual:
                    return actividad.DistribucionMensual;
                default:
                    return actividad.DistribucionDiaria;
            }
        }

        /// <summary>
        /// The concept rows as activities of the explosion by budget: each row's supplies, spread
        /// over its daily distribution (the finest, which any scale sums up), move to an activity
        /// held by the row itself.
        /// </summary>
        protected IList<ActividadParaExplosion> ExplotaRenglonesPresupuesto(IList<RenglonDePresupuesto> renglones)
        {
            // Null rows are dropped, and each row is its own parent.
            return ExplotaRenglonesPresupuesto(renglones.Where(r => r != null).ToList(), r => r);
        }

        /// <summary>
        /// The concept rows under each grouping row as activities held by that grouping row (their
        /// supplies too).
        /// </summary>
        protected IList<ActividadParaExplosion> ConvierteAgrupadoresEnConceptosParaExplosion<TAgrupador>(IList<TAgrupador> agrupadores, bool cachea = false)
            where TAgrupador : IActividadSuministrable
        {
            var repositorio = new NHHojaDePresupuestoRepository(ProjectSessionId);
            var actividades = new List<ActividadParaExplosion>();
            foreach (TAgrupador agrupador in agrupadores)
            {
                // The rows are the grouping row and everything below it.
                // ExplotaRenglonesPresupuesto keeps only the unit-price rows among them.
                IList<RenglonDePresupuesto> conceptos = repositorio.ObtenerRenglonesPorOids(ProjectSessionId, ConceptosBajo(repositorio, agrupador.Id));
                // The lambda captures this iteration's agrupador, so each activity's supplies
                // point at the grouping row they were found under.
                actividades.AddRange(ExplotaRenglonesPresupuesto(conceptos, r => agrupador));
            }
            return actividades;
        }

        /// <summary>
        /// The concepts under the given grouping rows, exploded, each marked with the grouping
        /// row it was found under.
        /// </summary>
        protected IList<ConceptoParaExplosion> ConceptosExplotadosDeAgrupadores(IList<int> agrupadoresIds)
        {
            var repositorio = new NHHojaDePresupuestoRepository(ProjectSessionId);
            var conceptos = new List<ConceptoParaExplosion>();
            foreach (int agrupadorId in agrupadoresIds)
            {
                // Loading through ObtenerConceptos registers the analyses, so the explosion below
                // can find them.
                IList<ConceptoParaExplosion> bajoAgrupador = ObtenerConceptos(ProjectSessionId, ConceptosBajo(repositorio, agrupadorId), FiltroOrigenRenglon.Todos);
                // The parent id is set to the grouping row that was queried, even for concepts
                // nested deeper. A concept under two listed grouping rows appears twice.
                bajoAgrupador.ToList().ForEach(c => c.IdRenglonPadre = agrupadorId);
                conceptos.AddRange(bajoAgrupador);
            }
            // The explosion runs once over the concepts of all groups, so one shared budget totals
            // them.
            ExplotarConceptos(conceptos.Cast<IConceptoExplosionable>().ToList(), false, false);
            return conceptos;
        }

        /// <summary>
        /// A supply as the inputs and resources it stands for: the explosion above has already
        /// opened compound resources as far as the explosion level asks, so it is its own input.
        /// </summary>
        protected List<DetalleSuministro> ExplodeSuministroInsumosYRecursos(DetalleSuministro suministro)
        {
            return new List<DetalleSuministro> { suministro };
        }

        /// <summary>
        /// An explosion line as the inputs it stands for, with their calculated amounts.
        /// </summary>
        protected List<DetalleExplosionBase> ExplodeExplosionInsumosYRecursos(DetalleExplosionBase detalle)
        {
            return new List<DetalleExplosionBase> { detalle };
        }

        /// <summary>
        /// Like ExplodeExplosionInsumosYRecursos, with the amounts the line has without its yield.
        /// </summary>
        protected List<DetalleExplosionBase> ExplodeExplosionInsumosYRecursosSinRendimiento(DetalleExplosionBase detalle)
        {
            // The copy keeps only the resource and decimals. Its standard unit volume and unit
            // amount come from the line's values without yield, and the other amount gets a new
            // Monto.
            var sinRendimiento = new DetalleExplosionRecurso
            {
                DecInfo = detalle.DecInfo,
                RecursoExplosionable = detalle.RecursoExplosionable
            };
            sinRendimiento.VolUntTsStd = detalle.CantidadSinRendimiento;
            sinRendimiento.ImporteUCal = new Monto(detalle.ImporteSinRendimiento);
            sinRendimiento.ImporteMTsCal = new Monto();
            return new List<DetalleExplosionBase> { sinRendimiento };
        }

        /// <summary>
        /// The budget's explosion lines: the concepts' details summed per resource (a percentage
        /// stays with its own analysis). Concepts not exploded yet are exploded first.
        /// </summary>
        protected void SumaExplosionEnPresupuesto(PresupuestoParaExplosion presupuesto, IList<ConceptoParaExplosion> conceptos, bool ordenar)
        {
            // Only concepts with no details are exploded, so a concept that explodes to nothing is
            // exploded again on every call.
            var sinExplotar = conceptos.Where(c => c.DetallesExplosionables.Count == 0).Cast<IConceptoExplosionable>().ToList();
            if (sinExplotar.Count > 0)
            {
                ExplotarConceptos(sinExplotar, true, false);
            }
            presupuesto.DetallesExplosionables.Clear();
            foreach (DetalleExplosionConcepto detalle in conceptos.SelectMany(c => c.DetallesExplosionables))
            {
                // A percentage always starts a line of its own; other details merge by resource
                // Oid.
                DetalleExplosionPresupuesto linea = detalle.EsPorcentaje ? null
                    : presupuesto.DetallesExplosionables.FirstOrDefault(l => !l.EsPorcentaje && l.RecursoExplosionable.Oid == detalle.RecursoExplosionable.Oid);
                if (linea == null)
                {
                    linea = new DetalleExplosionPresupuesto { DecInfo = detalle.DecInfo, Presupuesto = presupuesto, RecursoExplosionable = detalle.RecursoExplosionable };
                    presupuesto.DetallesExplosionables.Add(linea);
                }
                linea.AcumulaCantidades(detalle);
            }
            // The totals come from the merged lines and replace whatever the budget held before.
            presupuesto.CostoDirectoTotal = presupuesto.DetallesExplosionables.Sum(d => d.Importe);
            presupuesto.ImporteExplosion = presupuesto.CostoDirectoTotal;
            presupuesto.ImporteExplosionMn = presupuesto.DetallesExplosionables.Sum(d => d.ImporteMn);
            presupuesto.ImporteExplosionMe = presupuesto.DetallesExplosionables.Sum(d => d.ImporteMe);
            FiltraYOrdena(presupuesto, ordenar);
        }

        /// <summary>
        /// The budget's supply lines: the supplies of its rows summed per resource (a percentage
        /// stays with its own analysis), with their distributions and the share of each period.
        /// </summary>
        protected void SumaSuministrosEnPresupuesto(PresupuestoParaSuministros presupuesto, TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            presupuesto.DetallesExplosionables.Clear();
            // Null rows are skipped, and supplies are read through each row's Suministros.
            foreach (DetalleSuministroActividad suministro in presupuesto.Renglones.Where(r => r != null).SelectMany(r => r.Suministros))
            {
                DetalleSuministroPresupuesto linea = suministro.EsPorcentaje ? null
                    : presupuesto.DetallesExplosionables.FirstOrDefault(l => !l.EsPorcentaje && l.RecursoExplosionable.Oid == suministro.RecursoExplosionable.Oid);
                if (linea == null)
                {
                    linea = new DetalleSuministroPresupuesto
                    {
                        DecInfo = suministro.DecInfo,
                        Presupuesto = presupuesto,
                        RecursoExplosionable = suministro.RecursoExplosionable,
                        FechaInicio = suministro.FechaInicio,
                        FechaFin = suministro.FechaFin,
                        EstaProgramada = suministro.EstaProgramada
                    };
                    presupuesto.DetallesExplosionables.Add(linea);
                }
                // Each line spans the earliest start and latest end of its supplies. For example,
                // supplies over days 3–10 and 8–20 give a line over days 3–20.
                linea.FechaInicio = suministro.FechaInicio < linea.FechaInicio ? suministro.FechaInicio : linea.FechaInicio;
                linea.FechaFin = suministro.FechaFin > linea.FechaFin ? suministro.FechaFin : linea.FechaFin;
                linea.AcumulaCantidades(suministro);
                linea.AcumulaDistribuciones(suministro);
            }
            presupuesto.ImporteExplosion = presupuesto.DetallesExplosionables.Sum(d => d.Importe);
            presupuesto.ImporteExplosionMn = presupuesto.DetallesExplosionables.Sum(d => d.ImporteMn);
            presupuesto.ImporteExplosionMe = presupuesto.DetallesExplosionables.Sum(d => d.ImporteMe);
            // The programmed direct cost is summed over the rows, not over the lines.
            presupuesto.TotalCostoDirectoProgramado = presupuesto.Renglones.Where(r => r != null).Sum(r => r.TotalCostoDirectoProgramado);
            // Percentages are set only once all lines and totals are complete.
            foreach (DetalleSuministroPresupuesto linea in presupuesto.DetallesExplosionables)
            {
                foreach (DateTime fecha in linea.DistribucionCantidades.Keys.ToList())
                {
                    linea.PonDistribucionPorcentajes(fecha, tipoDeMoneda);
                    linea.PonDistribucionPorcentajesATotal(fecha, tipoDeMoneda);
                }
            }
        }

        private static int[] ConceptosBajo(NHHojaDePresupuestoRepository repositorio, int agrupadorId)
        {
            // The set holds the grouping row itself plus the rows below it, each id once.
            var ids = new HashSet<int>(repositorio.ObtenerIdsJerarquiaInferior(new[] { agrupadorId }).Select(r => r.RenglonDePresupuestoId)) { agrupadorId };
            return ids.ToArray();
        }

        private IList<ActividadParaExplosion> ExplotaRenglonesPresupuesto(IList<RenglonDePresupuesto> renglones, Func<RenglonDePresupuesto, IActividadSuministrable> padre)
        {
            // Only unit-price rows are kept. They are programmed at daily scale, with combined
            // currency and without ordering.
            var conceptos = renglones.Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario).ToList();
            CalculaProgramaSuministrosXConcepto(conceptos, null, Periodicidad.Diaria, TipoDeMonedaImportesProgramas.Combinada, false);
            var actividades = new List<ActividadParaExplosion>();
            foreach (RenglonDePresupuesto renglon in conceptos)
            {
                IActividadSuministrable suministrable = renglon;
                var actividad = new ActividadParaExplosion
                {
                    Presupuesto = suministrable.Presupuesto,
                    DecInfo = suministrable.DecInfo,
                    Oid = renglon.Oid,
                    ConceptoOid = renglon.Concepto == null ? 0 : renglon.Concepto.Oid,
                    Tipo = renglon.Tipo,
                    ClaveDeRenglon = renglon.ClaveDeRenglon,
                    Origen = renglon.Origen,
                    CostoBase = renglon.CostoBase,
                    CostoBaseMn = renglon.CostoBaseMn,
                    CostoBaseMe = renglon.CostoBaseMe,
                    PrecioUnitario = renglon.PrecioUnitario,
                    PrecioUnitarioMonedaNacional = renglon.PrecioUnitarioMonedaNacional,
                    PrecioUnitarioMonedaExtranjera = renglon.PrecioUnitarioMonedaExtranjera,
                    CantidadProgramada = suministrable.CantidadProgramada,
                    FechaInicio = suministrable.FechaInicio,
                    FechaFin = suministrable.FechaFin,
                    Esfuerzo = suministrable.Esfuerzo,
                    EstaProgramada = suministrable.EstaProgramada,
                    DistribucionDiaria = suministrable.DistribucionDiaria,
                    IdRenglonPadre = padre(renglon).Id
                };
                // The supplies are pointed at the parent, moved to the new activity and cleared
                // from the row, so the row no longer holds them after this call.
                suministrable.DetallesExplosionables.ForEach(s => s.ConceptoExplosionable = padre(renglon));
                actividad.DetallesExplosionables.AddRange(suministrable.DetallesExplosionables);
                suministrable.DetallesExplosionables.Clear();
                actividades.Add(actividad);
            }
            return actividades;
        }

        /// <summary>
        /// One resource reached by the explosion: its quantity per unit of the concept, and per
        /// unit of the analysis that directly holds it.
        /// </summary>
        protected class ParteExplotada
        {
            public Recurso Recurso { get; set; }
            /// <summary>
            /// For a percentage, the analysis it is summed within; for any other resource, the
            /// analysis it was first found in.
            /// </summary>
            public Recurso RecursoPadre { get; set; }
            public decimal Cantidad { get; set; }
            public decimal CantidadEnPadre { get; set; }
            /// <summary>
            /// Null except for percentages.
            /// </summary>
            public IList<RecursoComponente> Base { get; set; }
        }
    }
}
