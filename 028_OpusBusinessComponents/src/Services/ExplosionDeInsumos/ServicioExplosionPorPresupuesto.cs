using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons.Data.Programacion;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;

namespace  Opus.BusinessComponents.Services.ExplosionDeInsumos
{
    /// <summary>
    /// Builds budget-wide and per-grouping-row totals of the resources, plus the supply lists and
    /// their spread over time, on top of the per-concept explosion of the base class.
    /// </summary>
    public class ServicioExplosionPorPresupuesto: ServicioExplosionPorConcepto
    {
        public ServicioExplosionPorPresupuesto(string projectSessionId, ParametrosDeExplosionArgs parametrosDeExplosion)
            : base(projectSessionId, parametrosDeExplosion)
        {
        }

        /// <summary>
        /// The supply programme of the budget's concepts (all when conceptosIds is empty), summed
        /// per resource. UnidadesTs is set last. RegeneraDistribucionesSuministrosPresupuesto
        /// compares it with the requested scale to decide whether a recalculation is needed.
        /// </summary>
        public PresupuestoParaSuministros GeneraSuministrosPresupuesto(IList<int> conceptosIds,
                                                                                     Periodicidad escala, 
                                                                                     TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                     bool cachea, 
                                                                                     bool ordenar)
        {
            IList<RenglonDePresupuesto> actividades = ExplotaRenglonesPresupuesto(conceptosIds);
            CalculaProgramaSuministrosXActividadCompleto(actividades, escala, tipoDeMoneda, ordenar);
            PresupuestoParaSuministros presupuesto = CalculaSuministrosPorPresupuesto(actividades, tipoDeMoneda, ordenar);
            presupuesto.UnidadesTs = escala;
            return presupuesto;
        }

        /// <summary>
        /// Recalculates only when the requested scale differs from the stored UnidadesTs. With the
        /// same scale, nothing changes. UnidadesTs itself is not updated here.
        /// </summary>
        public void RegeneraDistribucionesSuministrosPresupuesto(PresupuestoParaSuministros presupuesto,
                                                                 Periodicidad escala,TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            if (presupuesto.UnidadesTs != escala)
            {//Es necesario regenerar
               CalculaProgramaSuministrosXActividadCompleto(presupuesto.Renglones, escala, tipoDeMoneda, false);
               RecalculaDistribucionesDeSuministrosPorPresupuesto(presupuesto, presupuesto.Renglones, tipoDeMoneda);
            }
        }

        public PresupuestoParaExplosion ExplotarPorPresupuesto(IList<int> conceptosIds,bool ordenar)
        {
            return CalculaExplosionPorPresupuesto(ObtenerConceptos(ProjectSessionId, conceptosIds, FiltroOrigenRenglon.Todos), ordenar);
        }

        public PresupuestoParaExplosion ExplotarPorPresupuesto(IList<ConceptoParaExplosion> conceptosExplo, bool ordenar)
        {
            return CalculaExplosionPorPresupuesto(conceptosExplo, ordenar);
        }

        /// <summary>
        /// Each grouping row gets the explosion of the concepts below it (a concept row, its own),
        /// summed per resource, as its DetallesExplosionables.
        /// </summary>
        public IList<RenglonDePresupuesto> CalculaExplosionInsumosXAgrupadorDetallado(IList<RenglonDePresupuesto> agrupadores,
                                                                                      TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                      bool ordenar)
        {
            IList<ConceptoParaExplosion> conceptos = ObtenerConceptos(ProjectSessionId, new List<int>(), FiltroOrigenRenglon.Todos);
            ExplotarConceptos(conceptos.Cast<IConceptoExplosionable>().ToList(), true, ordenar);
            CalculaExplosionPorAgrupador(agrupadores, conceptos, ordenar);
            return agrupadores;
        }

        /// <summary>
        /// Each grouping row gets the supplies of the activities below it (a concept row, its
        /// own), summed per resource with their distributions at the given scale.
        /// </summary>
        public IList<RenglonDePresupuesto> CalculaProgramaSuministrosXAgrupadorDetallado(IList<RenglonDePresupuesto> agrupadores,
                                                                                         Periodicidad tipoDeEscalaDistribucion,
                                                                                         TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                         bool cachea,
                                                                                         bool ordenar)
        {
            IList<RenglonDePresupuesto> actividades = ExplotaRenglonesPresupuesto(new List<int>());
            CalculaProgramaSuministrosXActividadCompleto(actividades, tipoDeEscalaDistribucion, tipoDeMoneda, ordenar);
            CalculaSuministrosPorAgrupador(agrupadores.Cast<IActividadSuministrable>().ToList(), actividades, tipoDeMoneda, ordenar);
            return agrupadores;
        }

        /// <summary>
        /// Redistributes the supplies of the given rows for the scale and currency.
        /// </summary>
        public void RegeneraDistribucionesSuministrosXAgrupador(IList<IActividadSuministrable> agrupadores,
                                                                Periodicidad escala,
                                                                TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            IList<RenglonDePresupuesto> actividades = ExplotaRenglonesPresupuesto(new List<int>());
            CalculaProgramaSuministrosXActividadCompleto(actividades, escala, tipoDeMoneda, false);
            CalculaSuministrosPorAgrupador(agrupadores, actividades, tipoDeMoneda, false);
        }

        /// <summary>
        /// Resource breakdown over the concepts below the given grouping rows; each line's
        /// Categoria is the key of the first of those rows that holds the resource.
        /// </summary>
        public IList<DetalleExplosionPresupuesto> ExplotarPresupuestoPorCategorias(IList<int> agrupadoresConCatIds)
        {
            var presupuesto = new PresupuestoParaExplosion();
            var repositorio = new NHHojaDePresupuestoRepository(ProjectSessionId);
            foreach (int agrupadorId in agrupadoresConCatIds)
            {
                RenglonDePresupuesto agrupador = repositorio.ObtenerRenglonDePresupuestoPorId(agrupadorId);
                if (agrupador == null)
                    continue;
                IList<ConceptoParaExplosion> conceptos = ObtenerConceptos(ProjectSessionId, ObtenerIdsDeConceptosEnJerarquiaInferior(ProjectSessionId, agrupador), FiltroOrigenRenglon.Todos);
                if (conceptos.Count == 0)
                    continue;
                ExplotarConceptos(conceptos.Cast<IConceptoExplosionable>().ToList(), false, false);
                foreach (var detalle in conceptos.SelectMany(c => c.DetallesExplosionables))
                {
                    var linea = AcumulaExplosion(presupuesto.DetallesExplosionables, detalle, presupuesto);
                    if (linea.Categoria == null)
                    {
                        linea.Categoria = agrupador.ClaveDeRenglon;
                    }
                }
            }
            return presupuesto.DetallesExplosionables;
        }

        /// <summary>
        /// The row ids of the concepts below the grouping row (the row itself when it is a
        /// concept).
        /// </summary>
        public IList<int> ObtenerIdsDeConceptosEnJerarquiaInferior(string projectSessionId, IActividadSuministrable agrupador)
        {
            var renglon = agrupador as RenglonDePresupuesto;
            if (renglon == null || renglon.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
            {
                return new List<int> { agrupador.Oid };
            }
            return new NHHojaDePresupuestoRepository(projectSessionId).ObtenerRenglonesPorAgrupador(renglon)
                .Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
                .Select(r => r.Oid).ToList();
        }

        /// <summary>
        /// The activities' supplies summed per resource on one budget, which keeps the activities
        /// as its rows. The distribution percentages are taken against the budget's total.
        /// </summary>
        public PresupuestoParaSuministros CalculaSuministrosPorPresupuesto<TActividad>(IList<TActividad> actividades,
                                                                                       TipoDeMonedaImportesProgramas tipoDeMoneda,
                                                                                       bool ordenar)
                                                                                       where TActividad : IActividadSuministrable
        {
            var presupuesto = new PresupuestoParaSuministros
            {
                Renglones = actividades.OfType<RenglonDePresupuesto>().ToList()
            };
            RecalculaDistribucionesDeSuministrosPorPresupuesto(presupuesto, actividades, tipoDeMoneda);
            if (ordenar)
            {
                presupuesto.OrdenaYFiltraDetallesExplosionables(new HashSet<Opus.BusinessDomain.Recursos.TipoDeRecurso>(presupuesto.DetallesExplosionables.Select(d => d.RecursoExplosionable.TipoDeNaturaleza)), true);
            }
            return presupuesto;
        }

        /// <summary>
        /// Rebuilds the budget's supply lines from the activities' supplies, then their totals and
        /// distribution percentages.
        /// </summary>
        private void RecalculaDistribucionesDeSuministrosPorPresupuesto<TActividad>(PresupuestoParaSuministros presupuesto,
                                                                   IList<TActividad> actividades,
                                                                   TipoDeMonedaImportesProgramas tipoDeMoneda)
                                                                   where TActividad : IActividadSuministrable
        {
            presupuesto.DetallesExplosionables.Clear();
            AcumulaSuministros(presupuesto.DetallesExplosionables, actividades.SelectMany(a => a.DetallesExplosionables).ToList(),
                               () => new DetalleSuministroPresupuesto { Presupuesto = presupuesto });
            presupuesto.ImporteExplosion = presupuesto.DetallesExplosionables.Sum(d => d.Importe);
            presupuesto.ImporteExplosionMn = presupuesto.DetallesExplosionables.Sum(d => d.ImporteMn);
            presupuesto.ImporteExplosionMe = presupuesto.DetallesExplosionables.Sum(d => d.ImporteMe);
            presupuesto.TotalCostoDirectoProgramado = actividades.Sum(a => a.TotalCostoDirectoProgramado);
            FinalizaDistribuciones(presupuesto.DetallesExplosionables, tipoDeMoneda);
        }

        /// <summary>
        /// Groups the exploded concepts under the rows that hold them. A row with no concept below
        /// it ends with no details.
        /// </summary>
        private void CalculaExplosionPorAgrupador(IList<RenglonDePresupuesto> agrupadores, IList<ConceptoParaExplosion> conceptos, bool ordenar)
        {
            var porOid = conceptos.ToDictionary(c => c.Oid);
            agrupadores.ToList().ForEach(a =>
                                                 {
                                                     var explosion = a.DetallesExplosionables;
                                                     explosion.Clear();
                                                     foreach (int oid in ObtenerIdsDeConceptosEnJerarquiaInferior(ProjectSessionId, a))
                                                     {
                                                         ConceptoParaExplosion concepto;
                                                         if (!porOid.TryGetValue(oid, out concepto))
                                                             continue;
                                                         foreach (var detalle in concepto.DetallesExplosionables)
                                                         {
                                                             var acumulado = explosion.SingleOrDefault(d => d.RecursoExplosionable.Oid == detalle.RecursoExplosionable.Oid);
                                                             if (acumulado == null)
                                                             {
                                                                 acumulado = new DetalleExplosionConcepto
                                                                 {
                                                                     DecInfo = detalle.DecInfo,
                                                                     ConceptoExplosionable = a,
                                                                     RecursoExplosionable = detalle.RecursoExplosionable,
                                                                     ExplosionRecurso = detalle.ExplosionRecurso
                                                                 };
                                                                 if (detalle.EsPorcentaje)
                                                                 {
                                                                     acumulado.DetallesExplosionables.AddRange(detalle.DetallesExplosionables);
                                                                 }
                                                                 explosion.Add(acumulado);
                                                             }
                                                             acumulado.Cantidad += detalle.Cantidad;
                                                             acumulado.CantidadOriginal += detalle.CantidadOriginal;
                                                         }
                                                     }
                                                     if (ordenar)
                                                     {
                                                         a.DetallesExplosionables.Sort((x, y) => x.RecursoExplosionable.TipoDeNaturaleza != y.RecursoExplosionable.TipoDeNaturaleza
                                                             ? x.RecursoExplosionable.TipoDeNaturaleza.CompareTo(y.RecursoExplosionable.TipoDeNaturaleza)
                                                             : string.CompareOrdinal(x.RecursoExplosionable.Clave, y.RecursoExplosionable.Clave));
                                                     }
                                                 });

        }

        /// <summary>
        /// Fills each grouping row with the supplies of the activities below it (summed per
        /// resource), and their distribution percentages.
        /// </summary>
        private void CalculaSuministrosPorAgrupador(IList<IActividadSuministrable> agrupadores, IList<RenglonDePresupuesto> actividades, TipoDeMonedaImportesProgramas tipoDeMoneda, bool ordenar)
        {
            var porOid = actividades.ToDictionary(c => c.Oid);
            agrupadores.ToList().ForEach(a =>
            {
                // The list is cleared, so supplies from an earlier call are not carried over.
                a.DetallesExplosionables.Clear();
                var suministrosConcepto = ObtenerIdsDeConceptosEnJerarquiaInferior(ProjectSessionId, a)
                    .Where(porOid.ContainsKey)
                    .SelectMany(oid => ((IActividadSuministrable)porOid[oid]).DetallesExplosionables)
                    .ToList();
                IActividadSuministrable agrupador = a;
                AcumulaSuministros(a.DetallesExplosionables, suministrosConcepto,
                                   () => new DetalleSuministroActividad { ConceptoExplosionable = agrupador, FechaInicio = agrupador.FechaInicio, FechaFin = agrupador.FechaFin, Esfuerzo = agrupador.Esfuerzo, EstaProgramada = agrupador.EstaProgramada });
                FinalizaDistribuciones(a.DetallesExplosionables, tipoDeMoneda);
                if (ordenar)
                {
                    a.OrdenaYFiltraDetallesExplosionables(new HashSet<Opus.BusinessDomain.Recursos.TipoDeRecurso>(a.DetallesExplosionables.Select(d => d.RecursoExplosionable.TipoDeNaturaleza)), true);
                }
            });
        }

        /// <summary>
        /// Merges supplies into the accumulator, keyed by resource. A row is added only when no
        /// row for that resource exists, which keeps at most one row per resource; quantities and
        /// distributions are summed onto it.
        /// </summary>
        private void AcumulaSuministros<TDetalleSumiAcumulador, TDetalleSuministroSumando>(IList<TDetalleSumiAcumulador> acumSuministros, IList<TDetalleSuministroSumando> suministros, System.Func<TDetalleSumiAcumulador> nuevo) where TDetalleSumiAcumulador : DetalleSuministro where TDetalleSuministroSumando : DetalleSuministro
        {
            suministros.ToList().ForEach(ss =>
            {
                TDetalleSumiAcumulador acumSuministro = acumSuministros.Where(s => ss.RecursoExplosionable.Oid == s.RecursoExplosionable.Oid)
                                                              .SingleOrDefault();
                if (acumSuministro == null)
                {
                    acumSuministro = nuevo();
                    acumSuministro.DecInfo = ss.DecInfo;
                    acumSuministro.RecursoExplosionable = ss.RecursoExplosionable;
                    if (ss.EsPorcentaje)
                    {
                        acumSuministro.DetallesExplosionables.AddRange(ss.DetallesExplosionables);
                    }
                    acumSuministros.Add(acumSuministro);
                }
                acumSuministro.Cantidad += ss.Cantidad;
                acumSuministro.CantidadOriginal += ss.CantidadOriginal;
                acumSuministro.AcumulaDistribuciones(ss);
            });
        }

        /// <summary>
        /// Sets the distribution percentages of each accumulated supply, per period and against
        /// the budget's total, in the chosen currency.
        /// </summary>
        private void FinalizaDistribuciones<TDetalleSumiAcumulador>(IList<TDetalleSumiAcumulador> acumSuministros,
                                                                    TipoDeMonedaImportesProgramas tipoDeMoneda)
                                                                    where TDetalleSumiAcumulador : DetalleSuministro
        {
            acumSuministros.ToList().ForEach(acumSuministro =>
            {
                var fechas = acumSuministro.EsPorcentaje ? acumSuministro.DistribucionImportes.Keys : acumSuministro.DistribucionCantidades.Keys;
                foreach (var fecha in fechas.ToList())
                {
                    acumSuministro.PonDistribucionPorcentajes(fecha, tipoDeMoneda);
                    if (acumSuministro.Presupuesto != null)
                    {
                        acumSuministro.PonDistribucionPorcentajesATotal(fecha, tipoDeMoneda);
                    }
                }
            });
        }

        /// <summary>
        /// Explodes the concepts on one budget (the base explosion gives each its details and the
        /// budget its totals), then sums their details per resource into the budget's lines. An
        /// empty list gives an empty budget.
        /// </summary>
        private PresupuestoParaExplosion CalculaExplosionPorPresupuesto(IList<ConceptoParaExplosion> conceptos,bool ordenar)
        {
            PresupuestoParaExplosion presupuesto = ExplotarConceptos(conceptos.Cast<IConceptoExplosionable>().ToList(), true, ordenar);
            foreach (var item in conceptos)
            {
                foreach (var detalle in item.DetallesExplosionables)
                {
                    AcumulaExplosion(presupuesto.DetallesExplosionables, detalle, presupuesto);
                }
            }
            return presupuesto;
        }

        /// <summary>
        /// Returns the entry for the resource, adding one when it is new; the detail's quantity is
        /// added onto it. A percentage takes its base from the first detail seen.
        /// </summary>
        private DetalleExplosionPresupuesto AcumulaExplosion(IList<DetalleExplosionPresupuesto> explosion, DetalleExplosionBase dc, IPresupuestoExplosionableBase presupuesto)
        {
            var deP = explosion.Where(dp1 => dc.RecursoExplosionable.Oid == dp1.RecursoExplosionable.Oid).SingleOrDefault();
            if (deP == null)
            {
                deP = new DetalleExplosionPresupuesto
                {
                    DecInfo = dc.DecInfo,
                    Presupuesto = presupuesto,
                    RecursoExplosionable = dc.RecursoExplosionable
                };
                if (dc.EsPorcentaje)
                {
                    deP.DetallesExplosionables.AddRange(dc.DetallesExplosionables);
                }
                explosion.Add(deP);
            }
            deP.Cantidad += dc.Cantidad;
            deP.CantidadOriginal += dc.CantidadOriginal;
            return deP;
        }

        /// <summary>
        /// The budget's concept rows with the given row ids (all when empty), the activities whose
        /// supplies are programmed.
        /// </summary>
        private IList<RenglonDePresupuesto> ExplotaRenglonesPresupuesto(IList<int> conceptosIds)
        {
            return new NHHojaDePresupuestoRepository(ProjectSessionId).ObtenerRenglonesPorTipo(TipoDeRenglonPresupuesto.PrecioUnitario)
                .Where(r => conceptosIds == null || conceptosIds.Count == 0 || conceptosIds.Contains(r.Oid))
                .ToList();
        }
    }
}
