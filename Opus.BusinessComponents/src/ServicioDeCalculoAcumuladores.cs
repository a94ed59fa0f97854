/*
 * Fills the Acumuladores of budget rows with cost totals taken from two dictionaries of exploded
 * concepts that the caller has already built. ProcesaCalculaAcumuladores skips five row kinds by
 * their Descripcion text and passes each remaining row to CalculaAcumuladoresDeRenglon. That
 * method picks the first-level and full-explosion detail lists for the row, then hands them to the
 * resource or the concept summing method according to r.Tipo. Both summing methods overwrite every
 * accumulator field they touch, so running them again on a row replaces its values instead of
 * adding to them. Besides the rows, the code writes cantidad and CantidadTotal on dictionary
 * entries, including the shared entry under key -1, so the dictionaries change as well as the
 * rows.
 */
#pragma warning disable 1591


 
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.Presupuesto;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Opus.BusinessComponents {
  public class ServicioDeCalculoAcumuladores {

    /// <summary>
    /// Stores the session id given by the caller; the calculation methods keep no per-call state in
    /// fields, so all of their results go into the arguments they receive.
    /// </summary>
    public ServicioDeCalculoAcumuladores(string projectSessionId) {
      this.projectSessionId = projectSessionId;
    }

    string projectSessionId;

    Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo decimalesInfo;

    /// <summary>
    /// Processes rows in list order, and calcularConCantidadExtra reaches every row unchanged. A
    /// skipped row keeps whatever Acumuladores it already had.
    /// </summary>
    public void ProcesaCalculaAcumuladores(
          Dictionary<int, ConceptoParaExplosion> explosionPrimerNivel,
          Dictionary<int, ConceptoParaExplosion> explosionConceptos,  
          IList<RenglonDePresupuesto> renglones, bool calcularConCantidadExtra) {

      // The match against the five texts is exact and case-sensitive, so a Descripcion spelled or
      // accented differently is processed like any other row.
      foreach (var r in renglones.Where(r => r.TipoDeRenglon.Descripcion != "Administración Central" && r.TipoDeRenglon.Descripcion != "Utilidad" && r.TipoDeRenglon.Descripcion != "Financiamiento" && r.TipoDeRenglon.Descripcion != "Cargo Adicional" && r.TipoDeRenglon.Descripcion != "Asignación")) 
      {
        CalculaAcumuladoresDeRenglon(explosionPrimerNivel, explosionConceptos, r, calcularConCantidadExtra);
      }

    }
    
    public void CalculaAcumuladoresDeRenglon(
        Dictionary<int, ConceptoParaExplosion> explosionPrimerNivel,
        Dictionary<int, ConceptoParaExplosion> explosionConceptos,
        RenglonDePresupuesto r, bool calcularConCantidadExtra) {

      // Effective quantity: with the flag on, Cantidad 10 and CantidadExtra 2.5 give 12.5, while a
      // null, zero, negative or NaN extra, or the flag off, leaves 10. A null CantidadExtra makes
      // the lifted > comparison false, and the && short-circuits, so .Value is never read on null.
      var cantidad = (calcularConCantidadExtra && r.CantidadExtra > 0 && !double.IsNaN(r.CantidadExtra.Value)) ? r.Cantidad + r.CantidadExtra.Value : r.Cantidad;

      // Rows whose Descripcion equals ComponenteParaCatalogo.NombreConcepto (concept rows) are
      // looked up by their own Id, and every other row by the ConceptoId it points to. Either
      // .Value throws InvalidOperationException when the chosen id is null.
      int conceptoId = r.TipoDeRenglon.Descripcion == ComponenteParaCatalogo.NombreConcepto ? r.Id.Value : r.ConceptoId.Value;

      ConceptoParaExplosion cpe;

      // A hit means the row has a precomputed concept explosion. A miss sends it to the else
      // branch, which reads only the shared entry under key -1.
      if (explosionConceptos.TryGetValue(conceptoId, out cpe)) {//Se explota fase, subfase o concepto

        // cantidad keeps the plain quantity while CantidadTotal gets the quantity with any extra,
        // so Cantidad 10 with an applied extra of 2 stores 10 and 12 on the entry.
        cpe.cantidad = r.Cantidad;
        cpe.CantidadTotal = cantidad;

        // For a concept row, finds every first-level entry with a detail that mentions this row,
        // either a -1 detail whose RenglonId equals r.Id or a consumed item whose Consumo.Id
        // equals r.Id. It then flattens all details of those entries, including details that
        // belong to other rows. Other rows read the details of the key -1 entry, and the
        // dictionary indexer throws KeyNotFoundException if that key is absent.
        var detallePrimerNivel = r.TipoDeRenglon.Descripcion == ComponenteParaCatalogo.NombreConcepto
            ? explosionPrimerNivel.Values.Where(x => x.detallesPrimerNivel.Any(y => (y.Id == -1 && y.RenglonId == r.Id) || (y.Id != -1 && y.Consumo.Id == r.Id))).SelectMany(x => x.detallesPrimerNivel).ToList()
            : explosionPrimerNivel[-1].detallesPrimerNivel;
        // Non-concept rows drop the details whose Id is -1 and keep only the ones with a concrete
        // Id.
        if (r.TipoDeRenglon.Descripcion != ComponenteParaCatalogo.NombreConcepto) {
          detallePrimerNivel = detallePrimerNivel.Where(w => w.Id != -1).ToList();
        }
        // A concept row reads its explosion under ConceptoId, not under the Id used for the lookup
        // above, so that key must also be present or the indexer throws. Other rows reuse the
        // entry already found.
        var detalles = (r.TipoDeRenglon.Descripcion == ComponenteParaCatalogo.NombreConcepto
            ? explosionConceptos[r.ConceptoId.Value].detallesExplosion
            : cpe.detallesExplosion);
        // After this filter no Id == -1 detail is left for a non-concept row, so Materiales,
        // Recursos, Maquinaria, Otros, Subcontratos and their Imp fields come out 0 for it in
        // either summing method.
        if (r.TipoDeRenglon.Descripcion != ComponenteParaCatalogo.NombreConcepto) {
          detalles = detalles.Where(w => w.Id != -1).ToList();
        }

        // Unitario and Temporal rows go to the resource summing method and every other Tipo to the
        // concept one. Both methods write the same set of accumulator fields.
        if (r.Tipo == TipoRecurso.Unitario || r.Tipo == TipoRecurso.Temporal) {
          CalculaAcumuladoresDeRenglonUnitarias(detallePrimerNivel, detalles, r, calcularConCantidadExtra);//Solo explota insumos y los acumula el costo directo o indirecto en el renglón del presupuesto
        }
        else {
          CalculaAcumuladoresDeRenglonConcepto(detallePrimerNivel, detalles, r, calcularConCantidadExtra);
        }

      }
      else {//Se explota insumo o auxiliar
        // In this branch the shared -1 entry is given a quantity of 1, whatever the row's own
        // quantity is.
        explosionPrimerNivel[-1].cantidad = 1;
        explosionPrimerNivel[-1].CantidadTotal = 1;

        // Keeps the details recorded for this row by RenglonId, and also drops the Id == -1 ones
        // when the row is a concept row. The query is lazy, so the callee runs it again for each
        // of its 32 TotalTipo sums.
        var detalles = explosionPrimerNivel[-1].detallesPrimerNivel.Where(a => (r.TipoDeRenglon.Descripcion != ComponenteParaCatalogo.NombreConcepto || a.Id != -1) && a.RenglonId == r.Id);
        // With an empty explosion list, every sum from Materiales to SubcontratosDI and every Imp
        // product is 0, so only the TotalTipo and TotalTipo_US fields carry values for this row.
        CalculaAcumuladoresDeRenglonUnitarias(detalles, Array.Empty<DetalleExplosionRecurso>(), r, calcularConCantidadExtra);

      }
    }

    /// <summary>
    /// Writes two groups of accumulators on r. The first holds per-result-type totals from the
    /// first-level details, and the second holds per-category unit amounts from the full explosion,
    /// each then scaled by the row's quantity. Each sum enumerates detallesPrimerNivel again, so a
    /// lazy query passed in is re-run every time.
    /// </summary>
    public void CalculaAcumuladoresDeRenglonUnitarias(
      IEnumerable<DetalleExplosionRecurso> detallesPrimerNivel,
       IEnumerable<DetalleExplosionRecurso> detallesExplosion,
      RenglonDePresupuesto r,
      bool calcularConCantidadExtra
      ) {

      // Each TotalTipo field is the sum of CantidadTotal times CostoUnitario over the details
      // whose TipoDeResultado matches. For example, two Tipo1 details of 3 × 50 and 2 × 25 give
      // TotalTipoA 200. Tipo1 to Tipo16 map in order to TotalTipoA to TotalTipoP, and a type with
      // no details gets 0.
      r.Acumuladores.TotalTipoA = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo1)
        .Sum(d => d.CantidadTotal * d.CostoUnitario);

      r.Acumuladores.TotalTipoB = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo2)
        .Sum(d => d.CantidadTotal * d.CostoUnitario);

      r.Acumuladores.TotalTipoC = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo3)
        .Sum(d => d.CantidadTotal * d.CostoUnitario);

      r.Acumuladores.TotalTipoD = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo4)
        .Sum(d => d.CantidadTotal * d.CostoUnitario);

      r.Acumuladores.TotalTipoE = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo5)
        .Sum(d => d.CantidadTotal * d.CostoUnitario);

      r.Acumuladores.TotalTipoF = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo6)
        .Sum(d => d.CantidadTotal * d.CostoUnitario);

      r.Acumuladores.TotalTipoG = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo7)
        .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoH = detallesPrimerNivel
          .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo8)
          .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoI = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo9)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoJ = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo10)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoK = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo11)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoL = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo12)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoM = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo13)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoN = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo14)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoO = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo15)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        r.Acumuladores.TotalTipoP = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo16)
            .Sum(d => d.CantidadTotal * d.CostoUnitario);

        // The same sixteen totals again, priced with CostoUnitario_US instead of CostoUnitario but
        // with the same CantidadTotal factor.
        r.Acumuladores.TotalTipoA_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo1)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoB_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo2)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoC_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo3)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoD_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo4)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoE_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo5)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoF_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo6)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoG_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo7)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoH_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo8)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoI_US = detallesPrimerNivel
        .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo9)
        .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoJ_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo10)
            .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoK_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo11)
            .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoL_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo12)
            .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoM_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo13)
            .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoN_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo14)
            .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoO_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo15)
            .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      r.Acumuladores.TotalTipoP_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo16)
            .Sum(d => d.CantidadTotal * d.CostoUnitario_US);

      // As in the entry check in CalculaAcumuladoresDeRenglon, the extra is added only when the
      // flag is set and the extra is positive and not NaN, so the multipliers below match the
      // CantidadTotal stored on the explosion.
      var cantidad = (calcularConCantidadExtra && r.CantidadExtra > 0 && !double.IsNaN(r.CantidadExtra.Value)) ? r.Cantidad + r.CantidadExtra.Value : r.Cantidad;

      // Detail Ids split the explosion in two: Id == -1 entries feed the plain category sums and
      // entries with any other Id feed the DI sums. Each sum adds Importe as stored, with no
      // quantity factor yet.
      r.Acumuladores.Materiales = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Material && d.Id == -1).Sum(d => d.Importe);
      r.Acumuladores.Recursos = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.ManoDeObra && d.Id == -1).Sum(d => d.Importe);
      r.Acumuladores.Maquinaria = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Maquinaria && d.Id == -1).Sum(d => d.Importe);

      // Tiempo, Equipos and Auxiliar details share the Otros bucket. A detail whose TipoDeRenglon
      // is none of the listed kinds is counted in no sum.
      r.Acumuladores.Otros = detallesExplosion.Where(d => (d.TipoDeRenglon == TipoDeRenglon.Tiempo || d.TipoDeRenglon == TipoDeRenglon.Equipos || d.TipoDeRenglon == TipoDeRenglon.Auxiliar) && d.Id == -1).Sum(d => d.Importe);
      r.Acumuladores.Subcontratos = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Subcontrato && d.Id == -1).Sum(d => d.Importe);

      // A detail counts as DI only when its Id is neither -1 nor null; the concept version below
      // drops the null test.
      r.Acumuladores.MaterialesDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Material && (d.Id != -1 && d.Id != null)).Sum(d => d.Importe);
      r.Acumuladores.RecursosDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.ManoDeObra && (d.Id != -1 && d.Id != null)).Sum(d => d.Importe);
      r.Acumuladores.MaquinariaDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Maquinaria && (d.Id != -1 && d.Id != null)).Sum(d => d.Importe);

      r.Acumuladores.OtrosDI = detallesExplosion.Where(d => (d.TipoDeRenglon == TipoDeRenglon.Tiempo || d.TipoDeRenglon == TipoDeRenglon.Equipos || d.TipoDeRenglon == TipoDeRenglon.Auxiliar) && (d.Id != -1 && d.Id != null)).Sum(d => d.Importe);
      r.Acumuladores.SubcontratosDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Subcontrato && (d.Id != -1 && d.Id != null)).Sum(d => d.Importe);


      // Each Imp field scales its unit sum by the effective quantity. For example, Materiales
      // 120.5 with Cantidad 10 and an applied extra of 2 gives MaterialesImp 1446.
      r.Acumuladores.MaterialesImp = r.Acumuladores.Materiales * cantidad;
      r.Acumuladores.RecursosImp = r.Acumuladores.Recursos * cantidad;
      r.Acumuladores.MaquinariaImp = r.Acumuladores.Maquinaria * cantidad;

      r.Acumuladores.OtrosImp = r.Acumuladores.Otros * cantidad;
      r.Acumuladores.SubcontratosImp = r.Acumuladores.Subcontratos * cantidad;

      // The DI sums use the same multiplier, so a zero quantity zeroes every Imp field while the
      // unit sums stay as computed.
      r.Acumuladores.MaterialesDIImp = r.Acumuladores.MaterialesDI * cantidad;
      r.Acumuladores.RecursosDIImp = r.Acumuladores.RecursosDI * cantidad;
      r.Acumuladores.MaquinariaDIImp = r.Acumuladores.MaquinariaDI * cantidad;

      r.Acumuladores.OtrosDIImp = r.Acumuladores.OtrosDI * cantidad;
      r.Acumuladores.SubcontratosDIImp = r.Acumuladores.SubcontratosDI * cantidad;
    }


    /// <summary>
    /// Mirrors the resource version over DetalleExplosionConcepto details. It computes the same
    /// sixteen totals in two currencies from the first-level list, splits the explosion by Id in
    /// the same way and applies the same quantity scaling. Results go only to r.Acumuladores.
    /// </summary>
    public void CalculaAcumuladoresDeRenglonConcepto(
        IEnumerable<DetalleExplosionConcepto> detallesPrimerNivel,
        IEnumerable<DetalleExplosionConcepto> detallesExplosion,
        RenglonDePresupuesto r, 
        bool calcularConCantidadExtra) {

        // Products are written as CostoUnitario * CantidadTotal here, the reverse of the resource
        // version, which gives the same value. With no Tipo1 detail, TotalTipoA is 0.
        r.Acumuladores.TotalTipoA = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo1)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoB = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo2)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoC = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo3)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoD = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo4)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoE = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo5)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoF = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo6)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoG = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo7)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoH = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo8)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoI = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo9)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoJ = detallesPrimerNivel
           .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo10)
           .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoK = detallesPrimerNivel
           .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo11)
           .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoL = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo12)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoM = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo13)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoN = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo14)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoO = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo15)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);

        r.Acumuladores.TotalTipoP = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo16)
            .Sum(d => d.CostoUnitario * d.CantidadTotal);



        // Dollar totals are CostoUnitario_US times CantidadTotal per matching type; for example,
        // one Tipo2 detail of 4 × 12.5 gives TotalTipoB_US 50.
        r.Acumuladores.TotalTipoA_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo1)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoB_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo2)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoC_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo3)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoD_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo4)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoE_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo5)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoF_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo6)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoG_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo7)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoH_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo8)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoI_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo9)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoJ_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo10)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoK_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo11)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoL_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo12)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoM_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo13)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoN_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo14)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoO_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo15)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        r.Acumuladores.TotalTipoP_US = detallesPrimerNivel
            .Where(d => d.TipoDeResultado == TipoDeResultado.Tipo16)
            .Sum(d => d.CostoUnitario_US * d.CantidadTotal);

        // The extra is added here only when the flag is set and the extra is positive and not NaN,
        // with the same rule as the resource version.
        var cantidad = (calcularConCantidadExtra && r.CantidadExtra > 0 && !double.IsNaN(r.CantidadExtra.Value)) ? r.Cantidad + r.CantidadExtra.Value : r.Cantidad;


      // As in the resource version, Id == -1 details give the plain category sums of Importe. For
      // non-concept rows the caller has already removed those details, so these five sums come out
      // 0.
      r.Acumuladores.Materiales = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Material && d.Id == -1).Sum(d => d.Importe);
      r.Acumuladores.Recursos = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.ManoDeObra && d.Id == -1).Sum(d => d.Importe);
      r.Acumuladores.Maquinaria = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Maquinaria && d.Id == -1).Sum(d => d.Importe);

      r.Acumuladores.Otros = detallesExplosion.Where(d => (d.TipoDeRenglon == TipoDeRenglon.Tiempo || d.TipoDeRenglon == TipoDeRenglon.Equipos || d.TipoDeRenglon == TipoDeRenglon.Auxiliar) && d.Id == -1).Sum(d => d.Importe);
      r.Acumuladores.Subcontratos = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Subcontrato && d.Id == -1).Sum(d => d.Importe);

      // Here any Id other than -1 counts toward DI, with no separate null test.
      r.Acumuladores.MaterialesDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Material && d.Id != -1).Sum(d => d.Importe);
      r.Acumuladores.RecursosDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.ManoDeObra && d.Id != -1).Sum(d => d.Importe);
      r.Acumuladores.MaquinariaDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Maquinaria && d.Id != -1).Sum(d => d.Importe);

      r.Acumuladores.OtrosDI = detallesExplosion.Where(d => (d.TipoDeRenglon == TipoDeRenglon.Tiempo || d.TipoDeRenglon == TipoDeRenglon.Equipos || d.TipoDeRenglon == TipoDeRenglon.Auxiliar) && d.Id != -1).Sum(d => d.Importe);
      r.Acumuladores.SubcontratosDI = detallesExplosion.Where(d => d.TipoDeRenglon == TipoDeRenglon.Subcontrato && d.Id != -1).Sum(d => d.Importe);


      // Each Imp is the unit sum times the effective quantity. For example, Subcontratos 300 with
      // Cantidad 4 and no applied extra gives SubcontratosImp 1200.
      r.Acumuladores.MaterialesImp = r.Acumuladores.Materiales * cantidad;
      r.Acumuladores.RecursosImp = r.Acumuladores.Recursos * cantidad;
      r.Acumuladores.MaquinariaImp = r.Acumuladores.Maquinaria * cantidad;

      r.Acumuladores.OtrosImp = r.Acumuladores.Otros * cantidad;
      r.Acumuladores.SubcontratosImp = r.Acumuladores.Subcontratos * cantidad;

      // DI amounts are scaled by the same quantity, so each detail's Importe enters the Imp field
      // once per unit of the row's quantity.
      r.Acumuladores.MaterialesDIImp = r.Acumuladores.MaterialesDI * cantidad;
      r.Acumuladores.RecursosDIImp = r.Acumuladores.RecursosDI * cantidad;
      r.Acumuladores.MaquinariaDIImp = r.Acumuladores.MaquinariaDI * cantidad;

      r.Acumuladores.OtrosDIImp = r.Acumuladores.OtrosDI * cantidad;
      r.Acumuladores.SubcontratosDIImp = r.Acumuladores.SubcontratosDI * cantidad;

    
    }
  }


}
