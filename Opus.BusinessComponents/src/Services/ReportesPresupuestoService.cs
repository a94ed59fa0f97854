/*
 * Rolls up a budget sheet's rows into summary rows, one for each row at a chosen level. Three of
 * the methods load the sheet through ObtenRenglones, which reads every row from the hojas
 * repository, numbers the rows by position and can narrow the lines to a selection;
 * ObtenAgrupadoresParaReporte instead works on rows the caller already holds. Each method then
 * takes the rows at maxNivel and gathers the lines whose number starts with that row's number
 * followed by a dot. From those lines it builds a new row that keeps the grouping's identity,
 * extends costs by quantity, sums the charges and divides both by the grouping's Cantidad for
 * per-unit values. The loaded rows at that level are also flagged ExistenSubordinados, so the rows
 * passed in or loaded are changed as a side effect.
 */
using JalreRex.Dao;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Presupuesto;
using System;
using System.Collections.Generic;
using System.Linq;

using static Opus.BusinessComponents.Contracts.DalFactory;

namespace Opus.BusinessComponents.Services
{
  /// <summary>
  /// Builds report rows that roll budget line costs and charges up to the grouping rows of one
  /// chosen level.
  /// </summary>
  public class ReportesPresupuestoService
  {
    /// <summary>
    /// Returns the full tree unchanged when maxNivel is deeper than any grouping; otherwise one
    /// summary row per grouping at maxNivel and an empty line list.
    /// </summary>
    public static (IList<RenglonDePresupuesto> agrupadores, IList<RenglonDePresupuesto> renglones) ObtenAgrupadoresPorNivel(string projectSessionId, int maxNivel)
    {
      // The session is opened and disposed around the load. ObtenRenglones takes it as a parameter
      // but reads its rows through the hojas repository.
      using (var session = GetDataSessionProvider(projectSessionId).OpenSession())
      {
        (var agrupadores, var renglones) = ObtenRenglones(session, projectSessionId, false, null);
        // Numbers must be assigned by position before grouping, since the rollup matches lines to
        // groupings by the prefix of their number (WBS).
        NHHojaDePresupuestoRepository.AssignNumeroPorPosicion(projectSessionId, agrupadores, renglones);
        // Max throws on an empty sequence, so a budget with no grouping rows fails here.
        var totalNiveles = agrupadores.Select(a => a.Nivel).Max();
        // The agrupadores list here holds every row from ObtenRenglones, lines included, so
        // totalNiveles is the deepest level of any row. A maxNivel equal to that depth still goes
        // through the rollup below.
        if (maxNivel > totalNiveles)
          return (agrupadores, renglones);
        // Nothing in this query checks IsAgrupador, so any row at maxNivel gets a summary row,
        // whether or not it is a grouping.
        var agrupadoresEnNivelMaximoDada = agrupadores
          .Where(renglon => renglon.Nivel == maxNivel)
          .ToList();
        // Id restarts at 1 on every call and follows sheet order, so the results are numbered
        // 1..n. Oid keeps the identity of the loaded row.
        var aggregatedAgrupadores = new List<RenglonDePresupuesto>();
        var id = 1;
        // A grouping with no qualifying lines still yields a row, with every sum zero, because Sum
        // over an empty list returns zero.
        foreach (var agrupador in agrupadoresEnNivelMaximoDada)
        {
          agrupador.ExistenSubordinados = true;
          // Prefix match on the number (WBS) and its dot collects every descendant, not just direct
          // children, and leaves out siblings such as "1.10" for "1.1".
          var renglonesAplanados = renglones.Where(renglon => renglon.WBS.StartsWith(agrupador.WBS + ".")).ToList();
          // Lines with no positive direct, financing or indirect charge are left out of every sum,
          // including the cost totals.
          var renglonesAgrupador = renglonesAplanados
            .Where(renglon => !renglon.IsAgrupador)
            .Where(renglon =>
                renglon.CargoDirecto.GetValueOrDefault() > 0m ||
                renglon.CargoFinanciamiento.GetValueOrDefault() > 0m ||
                renglon.CargoIndirecto.GetValueOrDefault() > 0m
            )
            .ToList();
          // Costs are extended by quantity (unit cost 10, Cantidad 3 gives 30), while charges are
          // summed as stored, since they are already totals.
          aggregatedAgrupadores.Add(new RenglonDePresupuesto()
          {
            Id = id++,
            Oid = agrupador.Oid,
            Clave = agrupador.Clave,
            Descripcion = agrupador.Descripcion,
            Unidad = agrupador.Unidad,
            Cantidad = agrupador.Cantidad,
            CostoDirecto = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad),
            CostoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad),
            CostoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad),
            CostoInstalacion = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad),
            CargoDirecto = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()),
            CargoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()),
            CargoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()),
            CostoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad) / agrupador.Cantidad,
            CostoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoInstalacionUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad) / agrupador.Cantidad,
            CargoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()) / agrupador.Cantidad,
            CargoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()) / agrupador.Cantidad,
            CargoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()) / agrupador.Cantidad
          });
        }
        // The grouping flagged ExistenSubordinados is the loaded one, not the new summary row
        // returned here.
        return (aggregatedAgrupadores, new List<RenglonDePresupuesto>());
      }
    }

    // Renglones Fuera de Catalogo
    public static (IList<RenglonDePresupuesto> agrupadores, IList<RenglonDePresupuesto> renglones) ObtenAgrupadoresConceptosFueraDeCatalogoPorNivel(string projectSessionId, int maxNivel, bool soloConceptosFueraDeCatalogo)
    {
      // Follows the same flow as ObtenAgrupadoresPorNivel, with one more filter that can limit the
      // rollup to out-of-catalog lines.
      using (var session = GetDataSessionProvider(projectSessionId).OpenSession())
      {
        (var agrupadores, var renglones) = ObtenRenglones(session, projectSessionId, false, null);
        NHHojaDePresupuestoRepository.AssignNumeroPorPosicion(projectSessionId, agrupadores, renglones);

        var totalNiveles = agrupadores.Select(a => a.Nivel).Max();
        // The early return ignores soloConceptosFueraDeCatalogo, so on this path the full tree
        // comes back with catalog lines included.
        if (maxNivel > totalNiveles)
          return (agrupadores, renglones);
        var agrupadoresEnNivelMaximoDada = agrupadores
          .Where(renglon => renglon.Nivel == maxNivel)
          .ToList();
        var aggregatedAgrupadores = new List<RenglonDePresupuesto>();
        var id = 1;
        foreach (var agrupador in agrupadoresEnNivelMaximoDada)
        {
          agrupador.ExistenSubordinados = true;
          var renglonesAplanados = renglones.Where(renglon => renglon.WBS.StartsWith(agrupador.WBS + ".")).ToList();
          // When soloConceptosFueraDeCatalogo is false, the middle filter passes every line. When
          // it is true, only lines with EsFueraDeCatalogo count: a grouping whose catalog lines
          // cost 100 and whose out-of-catalog lines cost 40 then reports 40.
          var renglonesAgrupador = renglonesAplanados
            .Where(renglon => !renglon.IsAgrupador)
            .Where(renglon => !soloConceptosFueraDeCatalogo || renglon.EsFueraDeCatalogo)
            .Where(renglon =>
              renglon.CargoDirecto.GetValueOrDefault() > 0m ||
              renglon.CargoFinanciamiento.GetValueOrDefault() > 0m ||
              renglon.CargoIndirecto.GetValueOrDefault() > 0m
            )
            .ToList();
          // Unit fields divide the same totals by the grouping's own Cantidad. For example, a
          // CostoDirecto total of 300 under a grouping with Cantidad 2 gives CostoDirectoUnitario
          // 150.
          aggregatedAgrupadores.Add(new RenglonDePresupuesto()
          {
            Id = id++,
            Oid = agrupador.Oid,
            Clave = agrupador.Clave,
            Descripcion = agrupador.Descripcion,
            Unidad = agrupador.Unidad,
            Cantidad = agrupador.Cantidad,
            CostoDirecto = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad),
            CostoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad),
            CostoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad),
            CostoInstalacion = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad),
            CargoDirecto = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()),
            CargoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()),
            CargoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()),
            CostoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad) / agrupador.Cantidad,
            CostoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoInstalacionUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad) / agrupador.Cantidad,
            CargoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()) / agrupador.Cantidad,
            CargoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()) / agrupador.Cantidad,
            CargoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()) / agrupador.Cantidad
          });
        }
        // Only the summary rows are returned, so callers get no detail lines from the rollup path.
        return (aggregatedAgrupadores, new List<RenglonDePresupuesto>());
      }
    }

    /// <summary>
    /// Rolls up only the lines chosen by oid. ObtenRenglones, called with seleccionados true,
    /// returns the full tree as agrupadores but only the selected lines, plus their breakdown
    /// sub-rows, as renglones.
    /// </summary>
    public static (IList<RenglonDePresupuesto> agrupadores, IList<RenglonDePresupuesto> renglones) ObtenerAgrupadoresDeSeleccionados(string projectSessionId, IList<int> oids, int maxNivel)
    {
      using (var session = GetDataSessionProvider(projectSessionId).OpenSession())
      {
        (var agrupadores, var renglones) = ObtenRenglones(session, projectSessionId, true, oids);
        // ObtenRenglones has already passed the full list through AssignNumeroPorPosicion. Here it
        // is called again with the tree and the narrowed line list.
        NHHojaDePresupuestoRepository.AssignNumeroPorPosicion(projectSessionId, agrupadores, renglones);
        var totalNiveles = agrupadores.Select(a => a.Nivel).Max();
        // When maxNivel is deeper than every row, the result is the full tree together with the
        // selected lines, not a rollup.
        if (maxNivel > totalNiveles)
          return (agrupadores, renglones);
        var agrupadoresEnNivelMaximoDada = agrupadores
          .Where(renglon => renglon.Nivel == maxNivel)
          .ToList();
        var aggregatedAgrupadores = new List<RenglonDePresupuesto>();
        var id = 1;
        foreach (var agrupador in agrupadoresEnNivelMaximoDada)
        {
          agrupador.ExistenSubordinados = true;
          // Matching runs against the selected lines only. A grouping none of whose descendants
          // were selected still gets a row, with zero totals.
          var renglonesAplanados = renglones.Where(renglon => renglon.WBS.StartsWith(agrupador.WBS + ".")).ToList();
          var renglonesAgrupador = renglonesAplanados
            .Where(renglon => !renglon.IsAgrupador)
            .Where(renglon =>
                renglon.CargoDirecto.GetValueOrDefault() > 0m ||
                renglon.CargoFinanciamiento.GetValueOrDefault() > 0m ||
                renglon.CargoIndirecto.GetValueOrDefault() > 0m
            )
            .ToList();
          aggregatedAgrupadores.Add(new RenglonDePresupuesto()
          {
            Id = id++,
            Oid = agrupador.Oid,
            Clave = agrupador.Clave,
            Descripcion = agrupador.Descripcion,
            Unidad = agrupador.Unidad,
            Cantidad = agrupador.Cantidad,
            CostoDirecto = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad),
            CostoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad),
            CostoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad),
            CostoInstalacion = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad),
            CargoDirecto = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()),
            CargoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()),
            CargoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()),
            CostoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad) / agrupador.Cantidad,
            CostoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoInstalacionUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad) / agrupador.Cantidad,
            CargoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()) / agrupador.Cantidad,
            CargoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()) / agrupador.Cantidad,
            CargoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()) / agrupador.Cantidad
          });
        }
        return (aggregatedAgrupadores, new List<RenglonDePresupuesto>());
      }
    }

    /// <summary>
    /// Works on rows already in memory; the opened session is not used by this method.
    /// </summary>
    public static (IList<RenglonDePresupuesto> agrupadores, IList<RenglonDePresupuesto> renglones) ObtenAgrupadoresParaReporte(string projectSessionId, IList<RenglonDePresupuesto> allRenglones, int maxNivel)
    {
      // The WBS numbers on allRenglones must already be set by the caller, because this method
      // matches by prefix without calling AssignNumeroPorPosicion first.
      using (var session = GetDataSessionProvider(projectSessionId).OpenSession())
      {
        var agrupadores = allRenglones
            .Where(renglon => renglon.IsAgrupador)
            .ToList();
        // Here agrupadores holds only grouping rows. Max therefore throws when allRenglones
        // contains none, and totalNiveles is the deepest grouping level, not the deepest line.
        var totalNiveles = agrupadores.Select(a => a.Nivel).Max();
        // Unlike the other overloads, a level deeper than any grouping yields two empty lists
        // rather than the input.
        if (maxNivel > totalNiveles)
          return (new List<RenglonDePresupuesto>(), new List<RenglonDePresupuesto>());
        // Only groupings are candidates at this level, unlike the loading methods above, where any
        // row at maxNivel qualifies.
        var agrupadoresEnNivelMaximoDada = agrupadores
            .Where(renglon => renglon.Nivel == maxNivel)
            .ToList();
        // Groupings are removed before matching, so no separate IsAgrupador filter is needed in
        // the loop.
        var filteredRenglones = allRenglones.Where(r => !r.IsAgrupador).ToList();
        var id = 1;
        var reportAgrupadores = new List<RenglonDePresupuesto>();
        foreach (var agrupador in agrupadoresEnNivelMaximoDada)
        {
          // The flag is set on objects that belong to the caller's allRenglones list.
          agrupador.ExistenSubordinados = true;
          var renglonesAplanados = filteredRenglones.Where(renglon => renglon.WBS.StartsWith(agrupador.WBS + ".")).ToList();
          // Groupings were removed before the loop, so the charge test is the only filter left.
          // Lines with no positive direct, financing or indirect charge add nothing to any sum.
          var renglonesAgrupador = renglonesAplanados
            .Where(renglon => renglon.CargoDirecto.GetValueOrDefault() > 0m ||
                              renglon.CargoFinanciamiento.GetValueOrDefault() > 0m ||
                              renglon.CargoIndirecto.GetValueOrDefault() > 0m)
            .ToList();
          reportAgrupadores.Add(new RenglonDePresupuesto()
          {
            Id = id++,
            Oid = agrupador.Oid,
            Clave = agrupador.Clave,
            Descripcion = agrupador.Descripcion,
            Unidad = agrupador.Unidad,
            Cantidad = agrupador.Cantidad,
            CostoDirecto = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad),
            CostoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad),
            CostoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad),
            CostoInstalacion = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad),
            CargoDirecto = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()),
            CargoFinanciamiento = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()),
            CargoIndirecto = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()),
            CostoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoDirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoFinanciamiento * renglon.Cantidad) / agrupador.Cantidad,
            CostoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoIndirecto * renglon.Cantidad) / agrupador.Cantidad,
            CostoInstalacionUnitario = renglonesAgrupador.Sum(renglon => renglon.CostoInstalacion * renglon.Cantidad) / agrupador.Cantidad,
            CargoDirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoDirecto.GetValueOrDefault()) / agrupador.Cantidad,
            CargoFinanciamientoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoFinanciamiento.GetValueOrDefault()) / agrupador.Cantidad,
            CargoIndirectoUnitario = renglonesAgrupador.Sum(renglon => renglon.CargoIndirecto.GetValueOrDefault()) / agrupador.Cantidad
          });
        }
        // As in the other methods, the second list is always empty on the rollup path.
        return (reportAgrupadores, new List<RenglonDePresupuesto>());
      }
    }

    /// <summary>
    /// Returns the flattened tree of non-removed rows and, when seleccionados is set, the selected
    /// non-grouping lines with their breakdown rows.
    /// </summary>
    public static (IList<RenglonDePresupuesto> agrupadores, IList<RenglonDePresupuesto> renglones) ObtenRenglones(NHibernate.ISession session, string projectSessionId, bool seleccionados, IList<int> OidsList)
    {
      // The factory result is cast to the concrete repository, which throws InvalidCastException
      // if the factory yields any other type.
      var HojasRepository = (NHHojaDePresupuestoRepository)GetHojasRepository(projectSessionId);
      // The sheet's rows in sheet order, numbered by position for the prefix matching.
      IList<RenglonDePresupuesto> todos = HojasRepository.ObtenerRenglonesDePresupuesto();
      // Both arguments are the same list, so the whole sheet is numbered before any selection is
      // made. The prefix tests in the selection below depend on those numbers.
      NHHojaDePresupuestoRepository.AssignNumeroPorPosicion(projectSessionId, todos, todos);
      var renglones = todos;
      // With seleccionados true, OidsList must not be null, because Enumerable.Join throws
      // ArgumentNullException on a null source.
      if (seleccionados)
      {
        // Join keeps the order of OidsList and drops oids not present; duplicate oids yield
        // duplicate rows until Distinct below.
        renglones = OidsList.Join(todos, oid => oid, r => r.Oid, (a, r) => r).ToList();

        // A selected breakdown concept pulls in its "[...]" sub-rows at the next position level,
        // and itself through the equality test.
        var colapsados = renglones.Where(r => !r.IsAgrupador && r.EsConceptoEnDesglose)
          .SelectMany(r => todos.Where(r2 => r2.WBS.StartsWith((r.WBS + ".") + "[") || r2.WBS == r.WBS))
          .ToList();
        // Groupings picked by oid are dropped here, so renglones holds only lines.
        renglones = renglones.Union(colapsados).Where(r => !r.IsAgrupador).Distinct().ToList();
      }
      return (todos, renglones);
    }
  }
}
