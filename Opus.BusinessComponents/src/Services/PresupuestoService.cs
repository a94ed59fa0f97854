/*
 * Static helpers that load budget rows through NHHojaDePresupuestoRepository and pick out the
 * first-level grouping rows used by reports. The three loaders fetch rows by level, by
 * off-catalogue concepts or by selected oids. All of them pass those rows to
 * ObtenAgrupadoresParaReporte and return its first-level list next to the rows.
 */
namespace Opus.BusinessComponents.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Opus.BusinessComponents.Repositories;
    using Opus.BusinessDomain.Presupuesto;
    public partial class PresupuestoService
    {
        /// <summary>
        /// The rows are returned exactly as the repository gives them. Only the grouping list is
        /// filtered.
        /// </summary>
        public static (IList<RenglonDePresupuesto> renglones, IList<RenglonDePresupuesto> agrupadoresDePersonalDePrimerNivel) ObtenAgrupadoresPorNivel(string projectSessionId, int maxNivel)
        {
            var repositorio = new NHHojaDePresupuestoRepository(projectSessionId);

            var renglonesData = repositorio.ObtenerAgrupadoresPorNivel(projectSessionId, maxNivel);
            var agrupadoresDePrimerNivel = ObtenAgrupadoresParaReporte(projectSessionId, renglonesData, maxNivel).agrupadoresDePersonalDePrimerNivel;

            return (renglonesData, agrupadoresDePrimerNivel);
        }

        /// <summary>
        /// Obtiene los agrupadores de la propuesta indicada por debajo del nivel indicado. Las celdas que contienen conceptos fuera de catálogo son obtenidos por medio de una consulta DAO para el mejor desempeño.
        /// </summary>
        public static (IList<RenglonDePresupuesto> renglones, IList<RenglonDePresupuesto> agrupadoresDeConceptosFueraDeCatalogo) ObtenAgrupadoresConceptosFueraDeCatalogoPorNivel(string projectSessionId, int maxNivel, bool soloConceptosFueraDeCatalogo)
        {
            var repositorio = new NHHojaDePresupuestoRepository(projectSessionId);

            var (renglonesCompletos, renglonesDeConceptos) = repositorio.ObtenerAgrupadoresConceptosFueraDeCatalogoPorNivel(projectSessionId, maxNivel, soloConceptosFueraDeCatalogo);

            // The groupings are worked out from the complete row set, but only the concept rows
            // are returned alongside them.
            var agrupadoresDePrimerNivel = ObtenAgrupadoresParaReporte(projectSessionId, renglonesCompletos, maxNivel).agrupadoresDePersonalDePrimerNivel;

            return (renglonesDeConceptos, agrupadoresDePrimerNivel);
        }

        public static (IList<RenglonDePresupuesto> renglones, IList<RenglonDePresupuesto> agrupadores) ObtenerAgrupadoresDeSeleccionados(string projectSessionId, IList<int> oids, int maxNivel)
        {
            NHHojaDePresupuestoRepository repositorio = new NHHojaDePresupuestoRepository(projectSessionId);
            // Only the rows whose oids were requested are considered, so groupings of rows outside
            // the selection are not found.
            var renglonesData = repositorio.ObtenerRenglonesPorOids(projectSessionId, oids);
            var agrupadoresDePrimerNivel = PresupuestoService.ObtenAgrupadoresParaReporte(projectSessionId, renglonesData, maxNivel).agrupadoresDePersonalDePrimerNivel;

            return (renglonesData, agrupadoresDePrimerNivel);
        }

        public static (IList<RenglonDePresupuesto> renglones, IList<RenglonDePresupuesto> agrupadoresDePersonalDePrimerNivel) ObtenAgrupadoresParaReporte(string projectSessionId, IList<RenglonDePresupuesto> allRenglones, int maxNivel)
        {
            // Only saved grouping rows up to maxNivel (any level when maxNivel is 0), ordered by
            // level so parents come before children.
            var renglones = allRenglones
                .Where(r => r.Agrupador && (maxNivel == 0 || r.Nivel <= maxNivel) && r.EsRenglonGuardado)
                .OrderBy(r => r.Nivel)
                .ToList();

            // With a fixed maxNivel, rows above that level stay in the filtered list but are never
            // first-level. For example, with maxNivel 2 only level-2 rows qualify.
            IList<RenglonDePresupuesto> agrupadoresDePrimerNivel = new List<RenglonDePresupuesto>();

            // maxNivel 0 means no fixed level: a row is first-level when it is not its own
            // ancestor and none of its parent groupings appears later in the list.
            if (maxNivel == 0)
            {
                for (int i = 0; i < renglones.Count; i++)
                {
                    var renglonActual = renglones[i];

                    // A row's ancestors are kept only if they also appear among the filtered
                    // groupings.
                    var idPadreAgrupadores = renglonActual.ObtenerAgrupadoresDeSuLinea().Select(a => a.Id).ToList();
                    var idsPadres = renglones
                        .Where(r => r.Agrupador)
                        .Select(ren => ren.Id)
                        .Intersect(idPadreAgrupadores)
                        .ToArray();

                    // These are the Ids of the grouping rows after position i in the level-sorted
                    // list.
                    var renglonesIterados = renglones
                        .Skip(i + 1)
                        .Where(r => r.Agrupador)
                        .Select(ren => ren.Id)
                        .ToList();

                    var status = renglonActual.Agrupador && !renglonActual.ObtenerAgrupadoresDeSuLinea().Any(a => a.EsJerarquicamenteIgualA(renglonActual)) &&
                                 !idsPadres.Any(a => renglonesIterados.Contains(a));
                    if (status)
                        agrupadoresDePrimerNivel.Add(renglonActual);
                }
            }
            else
            {
                agrupadoresDePrimerNivel = renglones.Where(re => re.Nivel == maxNivel).ToList();
            }

            return (renglones, agrupadoresDePrimerNivel);
        }
    }
}
