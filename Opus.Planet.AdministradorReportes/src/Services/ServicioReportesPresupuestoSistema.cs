/*
 * Produces the unit prices, tax, overhead (sobrecosto) and grand totals for a budget report. It
 * chooses among direct cost, unit price, unit price plus tax and labour figures according to the
 * report options, in main, national (Mn) and foreign (Me) currency. The three Obten...PorOpcion
 * overrides either pick a stored row value or fall through to recursive calculators, which also
 * write the summed price back onto group rows. CalculaImportesPresupuesto runs the base totals
 * first, may add overheads from CreaDatosPieDeReporte, computes tax and sets the final totals.
 * Overheads roll up from rows into their parents and finally into the SobrecostosReporte field,
 * whose values are written into report footer controls.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using Opus.BusinessComponents.Services;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Recursos;
using JalreRex.Commons.Rounding;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Budget report service whose price and total choices are all driven by the options object
    /// passed to the constructor.
    /// </summary>
    public class ServicioReportesPresupuestoSistema : ServicioReportesPresupuesto
    {
        /// <summary>
        /// Report options read on every price and total calculation; set once in the constructor.
        /// </summary>
        OpcionesReporteTipoPresupuestoBase configuracion;
        /// <summary>
        /// Tax rate as a fraction, e.g. a project PorcentajeImpuesto of 16 is stored as 0.16.
        /// </summary>
        decimal impuestoPorcentaje;
        /// <summary>
        /// Overheads accumulated for the report footer, one entry per overhead name. It is a field,
        /// so entries added by CreaDatosPieDeReporte keep their values between calls; nothing in
        /// this class clears it.
        /// </summary>
        IList<Sobrecosto> SobrecostosReporte = new List<Sobrecosto>();

        public ServicioReportesPresupuestoSistema(ReporteModulo1Base reporte,
                                        DatosReportePresupuesto datosReporte,
                                        CalculosDecimalesInfo decInfo,
                                        List<string> columnasTotalesAgrupador,
                                        List<string> columnasPreciosAgrupador,
                                        OpcionesReporteTipoPresupuestoBase configuracion) :
                                        base(reporte, datosReporte, decInfo, columnasTotalesAgrupador, columnasPreciosAgrupador)
        {
            this.configuracion = configuracion;
            // The rate is read once here, so later changes to the project configuration do not
            // reach this instance.
            this.impuestoPorcentaje = datosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100M;
        }

        /// <summary>
        /// Main-currency price for a row. The direct-cost and plain unit-price options return the
        /// stored row field without rounding or recursion; every other option goes to
        /// CalculaPrecioUnitarioPorOpcion.
        /// </summary>
        protected override decimal ObtenPrecioUnitarioPorOpcion(RenglonDePresupuesto r)
        {
            if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.CostoDirecto)
            {
                return r.CostoBase;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitario)
            {
                return r.PrecioUnitario;
            }
            else
                return this.CalculaPrecioUnitarioPorOpcion(r);
        }

        /// <summary>
        /// Same selection as ObtenPrecioUnitarioPorOpcion, using the national-currency (Mn) fields
        /// and calculator.
        /// </summary>
        protected override decimal ObtenPrecioUnitarioMNPorOpcion(RenglonDePresupuesto r)
        {
            if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.CostoDirecto)
            {
                return r.CostoBaseMn;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitario)
            {
                return r.PrecioUnitarioMonedaNacional;
            }
            else
                return this.CalculaPrecioUnitarioMNPorOpcion(r);
        }

        /// <summary>
        /// Same selection as ObtenPrecioUnitarioPorOpcion, using the foreign-currency (Me) fields
        /// and calculator.
        /// </summary>
        protected override decimal ObtenPrecioUnitarioMEPorOpcion(RenglonDePresupuesto r)
        {
            if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.CostoDirecto)
            {
                return r.CostoBaseMe;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitario)
            {
                return r.PrecioUnitarioMonedaExtranjera;
            }
            else
                return this.CalculaPrecioUnitarioMEPorOpcion(r);
        }



        /// <summary>
        /// Recursive main-currency price for options other than direct cost and unit price. Group
        /// rows are checked before the option, so a group's price is always the rounded sum of its
        /// children, whatever option is set. Concept rows get unit price plus tax or a labour
        /// figure; any other option gives 0.
        /// </summary>
        decimal CalculaPrecioUnitarioPorOpcion(RenglonDePresupuesto r)
        {
            if (r.Tipo == TipoDeRenglonPresupuesto.Agrupador)
            {
                // The group's stored PrecioUnitario is overwritten here and rebuilt from its
                // children, so after the call the row holds the option-based price instead of its
                // previous value.
                r.PrecioUnitario = 0M;
                foreach (RenglonDePresupuesto hijoAux in r.RenglonesHijos)
                {
                    // Each child quantity is rounded to CantidadesEnPresupuesto decimals,
                    // multiplied by the child's recursively computed price and rounded to Costos
                    // before adding. Example: children (2, 10.50) and (3, 4.00) give 21.00 + 12.00
                    // = 33.00. Nested groups are resolved depth-first through the recursive call.
                    r.PrecioUnitario += ((hijoAux.Cantidad).Precision((int)decInfo.CantidadesEnPresupuesto) * this.CalculaPrecioUnitarioPorOpcion(hijoAux)).Precision((int)decInfo.Costos);
                }

                return r.PrecioUnitario;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitarioMasImpuesto)
            {
                // With TipoImpuesto.Materiales the tax applies only to the exploded material cost
                // of the concept's matrix; otherwise it applies to the whole unit price. Example:
                // a unit price of 100.00 at a 0.16 rate gives 16.00 tax and a result of 116.00.
                decimal impuesto = this.configuracion.ImpuestoTipo == TipoImpuesto.Materiales 
                    ? (impuestoPorcentaje * r.Concepto.Matriz.MaterialExplotado).Precision((int)decInfo.Costos) 
                    : (impuestoPorcentaje * r.PrecioUnitario).Precision((int)decInfo.Costos);
                return r.PrecioUnitario + impuesto;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.ManoDeObra)
            {
                // Rows without a concept yield 0 for labour prices.
                if (r.Concepto != null)
                {
                    // Selects which labour cost of the concept's matrix to report; a TipoManoObra
                    // value not listed leaves the switch and returns 0 at the end.
                    switch (this.configuracion.TipoManoObra)
                    {
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioRealPrimerNivel:
                            return r.Concepto.Matriz.TotalDeManoDeObra;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioRealExplotado:
                            return r.Concepto.Matriz.ManoDeObraExplotado;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioBase:
                            return r.Concepto.Matriz.ManoDeObraSalarioBase;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioBaseDeCotización:
                            return r.Concepto.Matriz.ManoDeObraSalarioBaseCotizacion;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioGravable:
                            return r.Concepto.Matriz.ManoDeObraSalarioGravable;
                    }
                }
                else
                    return 0.0M;
            }

            return 0.0M;
        }

        /// <summary>
        /// National-currency counterpart of CalculaPrecioUnitarioPorOpcion, with the same
        /// recursion, rounding and tax rules. It writes the summed group price into
        /// PrecioUnitarioMonedaNacional.
        /// </summary>
        decimal CalculaPrecioUnitarioMNPorOpcion(RenglonDePresupuesto r)
        {
            if (r.Tipo == TipoDeRenglonPresupuesto.Agrupador)
            {
                r.PrecioUnitarioMonedaNacional = 0M;
                foreach (RenglonDePresupuesto hijoAux in r.RenglonesHijos)
                {
                    r.PrecioUnitarioMonedaNacional += ((hijoAux.Cantidad)
                        .Precision((int)decInfo.CantidadesEnPresupuesto) * this.CalculaPrecioUnitarioMNPorOpcion(hijoAux))
                        .Precision((int)decInfo.Costos);
                }

                return r.PrecioUnitarioMonedaNacional;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitarioMasImpuesto)
            {
                // Materials tax here is based on MaterialExplotadoMn, the national-currency
                // exploded material cost.
                decimal impuesto = this.configuracion.ImpuestoTipo == TipoImpuesto.Materiales 
                    ? (impuestoPorcentaje * r.Concepto.Matriz.MaterialExplotadoMn).Precision((int)decInfo.Costos) 
                    : (impuestoPorcentaje * r.PrecioUnitarioMonedaNacional).Precision((int)decInfo.Costos);
                return r.PrecioUnitarioMonedaNacional + impuesto;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.ManoDeObra)
            {
                if (r.Concepto != null)
                {
                    // The first two labour types read the Mn fields of the matrix; the remaining
                    // three read the same fields as the main-currency version.
                    switch (this.configuracion.TipoManoObra)
                    {
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioRealPrimerNivel:
                            return r.Concepto.Matriz.TotalDeManoDeObraMn;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioRealExplotado:
                            return r.Concepto.Matriz.ManoDeObraExplotadoMn;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioBase:
                            return r.Concepto.Matriz.ManoDeObraSalarioBase;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioBaseDeCotización:
                            return r.Concepto.Matriz.ManoDeObraSalarioBaseCotizacion;
                        case OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioGravable:
                            return r.Concepto.Matriz.ManoDeObraSalarioGravable;
                    }
                }
                else
                    return 0.0M;
            }

            return 0.0M;
        }

        /// <summary>
        /// Foreign-currency counterpart of CalculaPrecioUnitarioPorOpcion, writing the summed group
        /// price into PrecioUnitarioMonedaExtranjera.
        /// </summary>
        decimal CalculaPrecioUnitarioMEPorOpcion(RenglonDePresupuesto r)
        {
            if (r.Tipo == TipoDeRenglonPresupuesto.Agrupador)
            {
                r.PrecioUnitarioMonedaExtranjera = 0M;
                foreach (RenglonDePresupuesto hijos in r.RenglonesHijos)
                {
                    r.PrecioUnitarioMonedaExtranjera += ((hijos.Cantidad)
                        .Precision((int)decInfo.CantidadesEnPresupuesto) * this.CalculaPrecioUnitarioMEPorOpcion(hijos))
                        .Precision((int)decInfo.Costos);
                }

                return r.PrecioUnitarioMonedaExtranjera;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitarioMasImpuesto)
            {
                decimal impuesto = this.configuracion.ImpuestoTipo == TipoImpuesto.Materiales 
                    ? (impuestoPorcentaje * r.Concepto.Matriz.MaterialExplotadoMe).Precision((int)decInfo.Costos) 
                    : (impuestoPorcentaje * r.PrecioUnitarioMonedaExtranjera).Precision((int)decInfo.Costos);
                return r.PrecioUnitarioMonedaExtranjera + impuesto;
            }
            else if (configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.ManoDeObra)
            {
                if (r.Concepto != null)
                {
                    // For labour, only SalarioRealExplotado is distinguished here; every other
                    // TipoManoObra value returns TotalDeManoDeObraMe.
                    return (configuracion.TipoManoObra == OpcionesReporteTipoPresupuestoBase.TipoManoDeObra.SalarioRealExplotado)
                        ? r.Concepto.Matriz.ManoDeObraExplotadoMe
                        : r.Concepto.Matriz.TotalDeManoDeObraMe;
                }
                else
                    return 0.0M;
            }

            return 0.0M;
        }

        /// <summary>
        /// Extends the base totals with overheads, tax and the final budget total in all three
        /// currencies. The base call must come first because the subtotals start from the Total
        /// fields it fills.
        /// </summary>
        protected override void CalculaImportesPresupuesto(IList<RenglonDePresupuesto> conceptos)
        {
            base.CalculaImportesPresupuesto(conceptos);
            // The subtotal with overheads starts equal to the plain total; only the direct-cost
            // option adds overheads below.
            datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostos = datosReporte.DatosReportePresupuestoExtras.Total;
            datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMn = datosReporte.DatosReportePresupuestoExtras.TotalMonedaNacional;
            datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMe = datosReporte.DatosReportePresupuestoExtras.TotalMonedaExtranjera;

            //cuando el tipo de precio es el costo base la cuarta columna no aparece y no incluye los sobrecostos en la suma de 
            //la misma por eso se le calcula el pie aqui
            if (this.configuracion.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.CostoDirecto)
            {
                (decimal sobrecostosMo, decimal sobrecostosMn, decimal sobrecostosMe) = this.CreaDatosPieDeReporte(datosReporte.Proyecto, conceptos);
                // Adds only the overheads flagged SumaEnTotal, as returned by
                // CreaDatosPieDeReporte; that call also fills the footer controls.
                datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostos += sobrecostosMo;
                datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMn += sobrecostosMn;
                datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMe += sobrecostosMe;
            }

            //si el tipo de precio no es precio unitario mas impuesto se le calcula su impuesto
            //y posteriormente se le suma al total
            if (this.configuracion.PrecioDeConceptos != OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitarioMasImpuesto && this.configuracion.ImprimirImpuesto)
            {
                // Tax on materials uses ImporteMateriales; otherwise tax is on the subtotal,
                // including any overheads added above. Example: a subtotal of 1,000.00 at 0.16
                // gives 160.00. When the condition is false, ImporteImpuesto is not assigned here
                // and keeps whatever value it already holds.
                this.datosReporte.DatosReportePresupuestoExtras.ImporteImpuesto = this.configuracion.ImpuestoTipo == TipoImpuesto.Materiales 
                    ? (this.datosReporte.DatosReportePresupuestoExtras.ImporteMateriales * this.impuestoPorcentaje).Precision((int)decInfo.Costos) 
                    : (this.datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostos * this.impuestoPorcentaje).Precision((int)decInfo.Costos);

                this.datosReporte.DatosReportePresupuestoExtras.ImporteImpuestoMN = this.configuracion.ImpuestoTipo == TipoImpuesto.Materiales
                    ? (this.datosReporte.DatosReportePresupuestoExtras.ImporteMaterialesMn * this.impuestoPorcentaje).Precision((int)decInfo.Costos)
                    : (this.datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMn * this.impuestoPorcentaje).Precision((int)decInfo.Costos);

                this.datosReporte.DatosReportePresupuestoExtras.ImporteImpuestoME = this.configuracion.ImpuestoTipo == TipoImpuesto.Materiales
                    ? (this.datosReporte.DatosReportePresupuestoExtras.ImporteMaterialesMe * this.impuestoPorcentaje).Precision((int)decInfo.Costos)
                    : (this.datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMe * this.impuestoPorcentaje).Precision((int)decInfo.Costos);
            }

            //sumando todo para obtener el total del presupuesto
            this.datosReporte.DatosReportePresupuestoExtras.TotalPresupuesto = this.datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostos + this.datosReporte.DatosReportePresupuestoExtras.ImporteImpuesto;
            // The Mn and Me totals follow the same sum as the main-currency total, each with its
            // own tax field.
            this.datosReporte.DatosReportePresupuestoExtras.TotalPresupuestoMN = this.datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMn + this.datosReporte.DatosReportePresupuestoExtras.ImporteImpuestoMN;
            this.datosReporte.DatosReportePresupuestoExtras.TotalPresupuestoME = this.datosReporte.DatosReportePresupuestoExtras.SubtotalConSobrecostosMe + this.datosReporte.DatosReportePresupuestoExtras.ImporteImpuestoME;
        }

        (decimal ssobrecostosMnMo, decimal sobrecostosMn, decimal sobrecostosMe) CreaDatosPieDeReporte(ProyectoPropuesta proyecto, IList<RenglonDePresupuesto> conceptos)
        {
            decimal sobrecostosMo = 0.0M;
            decimal sobrecostosMn = 0.0M;
            decimal sobrecostosMe = 0.0M;
            // A workspace data session stays open for the whole calculation and footer update and
            // is disposed before the totals are returned.
            using (reporte.ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // Two modes: SoloSumaFinal asks the overhead service for overheads on the final
                // totals only; any other value rolls per-row overheads up the row hierarchy.
                if (this.configuracion.AplicarSobrecostosA == AplicacionSobrecostosA.SoloSumaFinal)
                {
                    CalculoSobrecostosService calculoSobrecostos = new CalculoSobrecostosService(proyecto.ObtenerInformacionDeRecalculo(),
                                                                                    reporte.ProjectContext.ProjectSessionId);
                    // The service receives the project's overhead sheet, the Oids of the report
                    // rows and the three base totals, so the base totals must already be filled
                    // when this runs.
                    IList<Sobrecosto> resultadoSobrecostos = calculoSobrecostos.CalcularSobrecostos(proyecto.HojaDePresupuesto.Sobrecostos,
                                                                                                    conceptos.Select(s => s.Oid).ToList(),
                                                                                                    datosReporte.DatosReportePresupuestoExtras.Total,
                                                                                                    datosReporte.DatosReportePresupuestoExtras.TotalMonedaNacional,
                                                                                                    datosReporte.DatosReportePresupuestoExtras.TotalMonedaExtranjera);
                    // Result totals are added into SobrecostosReporte by name, creating entries
                    // for names not yet present.
                    AcumulaSobrecostosEnRenglon(resultadoSobrecostos, SobrecostosReporte);

                }
                else
                {
                    //ordenamos la lista de conceptos del agrupador por el wbs
                    List<RenglonDePresupuesto> renglonesOrdenadosDescendentes = conceptos.OrderBy(c => c.WBS).ToList();
                    // Leaf rows are processed first: concepts, and groups that have no children in
                    // the given list.
                    foreach (RenglonDePresupuesto renglon in renglonesOrdenadosDescendentes)
                    {
                        if (renglon.Tipo == TipoDeRenglonPresupuesto.Concepto || !ConceptoTieneHijos(conceptos, renglon))
                        {
                            // A group whose children are not in the list is resolved through its
                            // own RenglonesHijos tree before being pushed into its parent.
                            if (renglon.Tipo == TipoDeRenglonPresupuesto.Agrupador && !ConceptoTieneHijos(conceptos, renglon))
                            {
                                this.CalculaSobrecostosJerarquiaAgrupador(renglon);
                            }

                            // Pushes this row's overhead totals into its parent's unit-level
                            // overhead values; RenglonPadre must be non-null for every row
                            // reaching this call.
                            AcumulaSobrecostosEnAgrupadorPadre(renglon);
                        }
                    }

                    //recalculamos totales para incluir subtotales de todos los subgrupos
                    foreach (RenglonDePresupuesto ag in conceptos.Where(c => c.Tipo == TipoDeRenglonPresupuesto.Agrupador && ConceptoTieneHijos(conceptos, c)).OrderByDescending(g => g.WBS).ToList())
                    {
                        //los calculamos desde el mas interior hasta el mas exterior y lo igualamos a la cantidad total
                        this.CalculaTotalesSobrecostosDeAgrupador(ag, ag.Cantidad);
                        // Once a group's totals are computed from everything pushed into it, they
                        // are pushed to its parent, so a parent must come later in this order than
                        // all of its child groups.
                        AcumulaSobrecostosEnAgrupadorPadre(ag);
                    }

                    //Agarramos los sobrecostos conceptos que estan fuera de los agrupadores padre y se los 
                    //pasamos con la cantidad en 1
                    RenglonDePresupuesto renglonSinAgrupador;
                    // The root row, if present, holds the overheads of concepts outside any group.
                    // Its totals use quantity 1, so its accumulated values pass through unchanged
                    // apart from rounding.
                    if ((renglonSinAgrupador = conceptos.FirstOrDefault(n => n.Tipo == TipoDeRenglonPresupuesto.Raiz)) != null)
                    {
                        this.CalculaTotalesSobrecostosDeAgrupador(renglonSinAgrupador, 1.0M);
                    }

                    // Overheads of the top-level rows (lowest Nivel) are summed into
                    // SobrecostosReporte, reading their Sobrecostos collection rather than
                    // SobrecostosReal. Min throws on an empty conceptos list.
                    int minNivel = conceptos.Min(c => c.Nivel);
                    foreach (RenglonDePresupuesto renglonHijo in conceptos.Where(r => r.Nivel == minNivel).ToList())
                    {
                        this.AcumulaSobrecostosEnRenglon(renglonHijo.Sobrecostos, SobrecostosReporte);
                    }
                }

                // Without a report footer band, nothing is written and the method returns zeros,
                // even though overheads were accumulated.
                Band BandPie = reporte.Bands[BandKind.ReportFooter];                
                if (BandPie != null)
                {
                    // Footer overheads are processed by Posicion; the order does not change the
                    // sums, only the order in which controls are written.
                    foreach (Sobrecosto sobrecosto in SobrecostosReporte.OrderBy(s => s.Posicion).ToList())
                    {
                        if (sobrecosto.SumaEnTotal)
                        {
                            // Only SumaEnTotal overheads count toward the returned amounts, each
                            // rounded to the project's Costos decimals before adding.
                            sobrecostosMo += sobrecosto.ResultadoMo.Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
                            sobrecostosMn += sobrecosto.ResultadoMn.Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
                            sobrecostosMe += sobrecosto.ResultadoMe.Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
                        }
                        // Footer controls are matched by name: the overhead's Nombre for the main
                        // currency, and Nombre plus "Mn" or "Me" for the others. Only overheads
                        // marked SeImprime are written. The "N" format uses Costos as the decimal
                        // count, so with Costos 2 the value 1234.5 shows as 1,234.50 in an English
                        // culture.
                        foreach (var aux in BandPie.AllControls<XRControl>())
                        {
                            if (aux.Name == sobrecosto.Nombre && sobrecosto.SeImprime)
                                aux.Text = sobrecosto.ResultadoMo.ToString("N" + proyecto.ConfiguracionDeCalculos.Costos);
                            else if (aux.Name == (sobrecosto.Nombre + "Mn") && sobrecosto.SeImprime)
                                aux.Text = sobrecosto.ResultadoMn.ToString("N" + proyecto.ConfiguracionDeCalculos.Costos);
                            else if (aux.Name == (sobrecosto.Nombre + "Me") && sobrecosto.SeImprime)
                                aux.Text = sobrecosto.ResultadoMe.ToString("N" + proyecto.ConfiguracionDeCalculos.Costos);
                        }
                    }
                }
            }

            // Returned in the order main, national, foreign currency.
            return (sobrecostosMo, sobrecostosMn, sobrecostosMe);
        }

        /// <summary>
        /// Depth-first roll-up: child groups are resolved first and every child pushes its totals
        /// into this group. Then this group's totals are computed from its own Cantidad.
        /// </summary>
        void CalculaSobrecostosJerarquiaAgrupador(RenglonDePresupuesto agrupador)
        {
            foreach (RenglonDePresupuesto renglonHijo in agrupador.RenglonesHijos)
            {
                if (renglonHijo.Tipo == TipoDeRenglonPresupuesto.Agrupador)
                {
                    this.CalculaSobrecostosJerarquiaAgrupador(renglonHijo);
                }

                // Runs for concepts and groups alike; a nested group has already computed its
                // totals in the recursive call above.
                this.AcumulaSobrecostosEnAgrupadorPadre(renglonHijo);
            }

            this.CalculaTotalesSobrecostosDeAgrupador(agrupador, agrupador.Cantidad);
        }

        /// <summary>
        /// Adds a row's overhead totals into its parent's SobrecostosReal unit values.
        /// </summary>
        void AcumulaSobrecostosEnAgrupadorPadre(RenglonDePresupuesto renglon)
        {
            this.AcumulaSobrecostosEnRenglon(renglon.SobrecostosReal, renglon.RenglonPadre.SobrecostosReal);
        }

        /// <summary>
        /// Merges overheads by Nombre: the source's ResultadoTotal values are added to the
        /// destination's Resultado values. A missing name gets a new entry copying Posicion,
        /// SumaEnTotal, SeImprime and Nombre. Example: children with totals 30.00 and 20.00 leave
        /// the parent's ResultadoMo at 50.00.
        /// </summary>
        void AcumulaSobrecostosEnRenglon(IList<Sobrecosto> sobrecostosFuente, IList<Sobrecosto> sobrecostosDestino)
        {
            //agarramos la lista de sobrecostos del concepto y los sumamos en el agrupador
            foreach (Sobrecosto sobrecostoHijo in sobrecostosFuente)
            {
                // SingleOrDefault throws if the destination already holds two entries with the
                // same name; entries created below keep names unique.
                Sobrecosto sobrecostoSumado = sobrecostosDestino.SingleOrDefault(s => s.Nombre == sobrecostoHijo.Nombre);
                if (sobrecostoSumado == null)
                {
                    sobrecostoSumado = new Sobrecosto();
                    sobrecostoSumado.Posicion = sobrecostoHijo.Posicion;
                    sobrecostoSumado.SumaEnTotal = sobrecostoHijo.SumaEnTotal;
                    sobrecostoSumado.SeImprime = sobrecostoHijo.SeImprime;
                    sobrecostoSumado.Nombre = sobrecostoHijo.Nombre;

                    sobrecostosDestino.Add(sobrecostoSumado);
                }

                // Total values go into the destination's unit-level fields, which
                // CalculaTotalesSobrecostosDeAgrupador later scales by the destination's quantity.
                sobrecostoSumado.ResultadoMo += sobrecostoHijo.ResultadoTotalMo;
                sobrecostoSumado.ResultadoMn += sobrecostoHijo.ResultadoTotalMn;
                sobrecostoSumado.ResultadoMe += sobrecostoHijo.ResultadoTotalMe;
            }
        }

        /// <summary>
        /// Sets each overhead's total from its unit value and a quantity. The quantity is rounded
        /// to CantidadesEnPresupuesto decimals, multiplied by the unit value and rounded to Costos.
        /// Example: quantity 2.5 and ResultadoMo 50.00 give ResultadoTotalMo 125.00.
        /// </summary>
        void CalculaTotalesSobrecostosDeAgrupador(RenglonDePresupuesto agrupador, decimal cantidad)
        {
            foreach (Sobrecosto sobrecosto in agrupador.SobrecostosReal)
            {
                //recuperamos los unitarios parciales calculados en escenariopropuesta y los multiplicamos por la cantidad de 
                //conceptos en el agrupador si el agrupador tiene conceptos se multiplica por 1
                sobrecosto.ResultadoTotalMo = ((cantidad).Precision((int)decInfo.CantidadesEnPresupuesto) * sobrecosto.ResultadoMo).Precision((int)decInfo.Costos);
                // Same computation for national and foreign currency.
                sobrecosto.ResultadoTotalMn = ((cantidad).Precision((int)decInfo.CantidadesEnPresupuesto) * sobrecosto.ResultadoMn).Precision((int)decInfo.Costos);
                sobrecosto.ResultadoTotalMe = ((cantidad).Precision((int)decInfo.CantidadesEnPresupuesto) * sobrecosto.ResultadoMe).Precision((int)decInfo.Costos);
            }
        }
    }
}
