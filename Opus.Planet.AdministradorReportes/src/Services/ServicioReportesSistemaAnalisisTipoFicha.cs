/*
 * Lays out a report by adding columns, rows and cells to named bands of an existing report object
 * before it prints. ProcesaReporteAnalisis is the entry point. For each presentation entry it
 * picks a set of sub-bands by key and fills their columns through the view-to-report translation
 * service. It then calls the private helpers that add a group header, a per-type footer, a
 * breakdown footer and, when the options ask for it, the sobrecostos rows. Those helpers share the
 * tag service that ProcesaReporteAnalisis creates, so it must run before them. BeforePrint
 * handlers on the breakdown footer choose at print time which of its rows appear, and the two
 * public Configurar methods separately label and format the parent-resource tables found by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Presentation;
using Opus.BusinessDomain.Propuesta;

using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using TextAlignment = DevExpress.XtraPrinting.TextAlignment;


namespace Opus.Planet.AdministradorReportes.Services
{
    public class ServicioReportesSistemaAnalisisTipoFicha
    {
        /// <summary>
        /// Report whose bands are edited in place; every helper and BeforePrint handler reads its
        /// bands, controls or parameters.
        /// </summary>
        ReporteModulo1Base reporte;
        /// <summary>
        /// Dialog options that switch optional parts on or off: special header columns,
        /// sobrecostos, tax rows, the rows built by CrearLetraEnRow, and the rendimiento parameters
        /// read at print time.
        /// </summary>
        Opciones.OpcionesReporteTipoFicha opcionesAnalisis;

        /// <summary>
        /// Translation service bound to this report, built in the constructor; it creates the
        /// columns from each presentation and creates the cells for the group header.
        /// </summary>
        ServicioTraduccionVistaAReporte servicioTraduccion;
        
        /// <summary>
        /// Decimal counts appended to the display masks, for example Costos or Porcentajes.
        /// </summary>
        CalculosDecimalesInfo decInfo;
        /// <summary>
        /// Presentations keyed by type; each key selects a band set in ProcesaReporteAnalisis and
        /// each value supplies the columns.
        /// </summary>
        IDictionary<string, ControlPresentation> presentaciones;
        /// <summary>
        /// Created in ProcesaReporteAnalisis, not in the constructor; the private layout helpers
        /// dereference it, so they only work after that method has started.
        /// </summary>
        ServicioManejoDeTags<ReportTelrovikBase> serviceManejoDeTags;
        /// <summary>
        /// Field-name equivalences used alone for the breakdown columns, and merged into
        /// equivalenciasCompuestos for the main columns.
        /// </summary>
        Dictionary<string, string> equivaleciasDesglose;
        /// <summary>
        /// Caller's dictionary, shared by reference and mutated: ProcesaReporteAnalisis adds to it
        /// every desglose key it lacks.
        /// </summary>
        Dictionary<string,string> equivalenciasCompuestos;
        /// <summary>
        /// Rebuilt from equivalenciasCompuestos for each presentation, after the merge, so lookups
        /// see the desglose keys too.
        /// </summary>
        ServicioDeEquivalenciasFieldName servicioDeEquivalencias;

        /// <summary>
        /// Servicio para impresión de análisis de precios unitarios de Tipo Ficha
        /// </summary>
        public ServicioReportesSistemaAnalisisTipoFicha(ReporteModulo1Base reporteBase, Opciones.OpcionesReporteTipoFicha opcionesDeDialogo,
            ServicioTraduccionVistaAReporte servicioTraduccionVista, IDictionary<string, ControlPresentation> presentaciones,
            CalculosDecimalesInfo decimalesInfo,Dictionary<string,string> equivaleciasDesglose, Dictionary<string, string> equivalenciasCompuestos)
        {
            this.reporte = reporteBase;
            this.opcionesAnalisis = opcionesDeDialogo;
            // A new translation service is built for this report, and only PrinterPreferences and
            // ReportTarget are taken from the one passed in; the other constructor arguments are
            // given as null or false.
            this.servicioTraduccion = new ServicioTraduccionVistaAReporte(this.reporte,null,null,servicioTraduccionVista.PrinterPreferences,null,servicioTraduccionVista.ReportTarget, false);

            this.decInfo = decimalesInfo;
            this.presentaciones = presentaciones;
            this.equivaleciasDesglose = equivaleciasDesglose;
            this.equivalenciasCompuestos = equivalenciasCompuestos;
        }

        /// <summary>
        /// Procesa reporte de detalle
        /// </summary>
        public void ProcesaReporteAnalisis()
        {
            // Must be created before the loop because CompletarInfoSobrecostos, CreateGroupHeader,
            // CreateFooterDetail and CreateFooterDesglose all use this field.
            serviceManejoDeTags = new ServicioManejoDeTags<ReportTelrovikBase>(this.reporte);
            foreach (KeyValuePair<string, ControlPresentation> item in presentaciones)
            {
                Band bandEncabezado = null;
                Band bandDetalle = null;
                Band inferiorDetalle = null;
                Band bandDetalleDesglose = null;
                Band inferiorDesglose = null;

                // Keys already present in equivalenciasCompuestos keep their value, because only
                // missing keys are added. Since the merge only adds missing keys, iterations after
                // the first find nothing new.
                foreach (KeyValuePair<string, string> item2 in equivaleciasDesglose)
                {
                    if (!equivalenciasCompuestos.ContainsKey(item2.Key))
                    {
                        equivalenciasCompuestos.Add(item2.Key, item2.Value);
                    }
                }

                // The generic header band is ReportHeader unless special columns are requested.
                // Both later name checks compare against this variable, so it also decides which
                // iteration gets the sobrecostos rows and the group header.
                string bandaEncTodos = "ReportHeader";
                if (opcionesAnalisis.ImprimirColumnasEspeciales)
                    bandaEncTodos = "SubBandEncabezadoDeTipoTodos";

                switch (item.Key)
                {
                    case "Mano de obra":
                        bandEncabezado = serviceManejoDeTags.GetSubBandByName("SubBandEncabezadoDeTipoMO");
                        bandDetalle = serviceManejoDeTags.GetSubBandByName("SubBandComponenteMO");
                        bandDetalleDesglose = serviceManejoDeTags.GetSubBandByName("SubBandComponente2MO");
                        inferiorDesglose = serviceManejoDeTags.GetSubBandByName("SubBandPieComponente2MO");
                        inferiorDetalle = serviceManejoDeTags.GetSubBandByName("SubBandPieDeTipoMO");
                        break;
                    case "Equipo":
                        bandEncabezado = serviceManejoDeTags.GetSubBandByName("SubBandEncabezadoDeTipoEQ");
                        bandDetalle = serviceManejoDeTags.GetSubBandByName("SubBandComponenteEQ");
                        bandDetalleDesglose = serviceManejoDeTags.GetSubBandByName("SubBandComponente2EQ");
                        inferiorDesglose = serviceManejoDeTags.GetSubBandByName("SubBandPieComponente2EQ");
                        inferiorDetalle = serviceManejoDeTags.GetSubBandByName("SubBandPieDeTipoEQ");
                        break;
                    default:
                        bandEncabezado = serviceManejoDeTags.GetSubBandByName(bandaEncTodos);
                        bandDetalle = serviceManejoDeTags.GetSubBandByName("SubBandComponenteTodos");
                        bandDetalleDesglose = serviceManejoDeTags.GetSubBandByName("SubBandComponente2Todos");
                        inferiorDesglose = serviceManejoDeTags.GetSubBandByName("SubBandPieComponente2Todos");
                        inferiorDetalle = serviceManejoDeTags.GetSubBandByName("SubBandPieDeTipoTodos");
                        break;
                }
                // Main columns go into both the header and the detail band, using the merged
                // equivalences.
                servicioTraduccion.CreateColumnsFromPresentation(item.Value, equivalenciasCompuestos, bandEncabezado, bandDetalle);

                this.servicioDeEquivalencias = new ServicioDeEquivalenciasFieldName(equivalenciasCompuestos);

                // Sobrecostos are built only when the option is on and the chosen header band
                // carries the generic name, which in practice limits them to the default case.
                if (this.opcionesAnalisis.MostrarSobreCostos && bandEncabezado.Name == bandaEncTodos)
                {
                    // The detail band inside DetailReport1 is the source layout for the
                    // sobrecostos, and SubBandComponenteTodos is the band they are aligned to.
                    Band detalleOrigen = serviceManejoDeTags.GetBandByName("DetailReport1");
                    Band sobrecostos = ((DetailReportBand)detalleOrigen).Bands[BandKind.Detail];
                    Band bandaDestino = serviceManejoDeTags.GetSubBandByName("SubBandComponenteTodos");

                    ServicioReportesSistemaConSobrecostos<ReportTelrovikBase> sobre = new ServicioReportesSistemaConSobrecostos<ReportTelrovikBase>(this.reporte, bandaDestino, sobrecostos, decInfo);
                    // Logical names such as "Total" are mapped to whatever field names the
                    // equivalences say are actually bound, so the sobrecostos service finds the
                    // right cost columns.
                    string costoDirecto = this.servicioDeEquivalencias.ObtenerFieldNameEquivalente("Total");
                    string costoDirectoMn = this.servicioDeEquivalencias.ObtenerFieldNameEquivalente("TotalMonedaNacional");
                    string costoDirectoMe = this.servicioDeEquivalencias.ObtenerFieldNameEquivalente("TotalMonedaExtranjera");
                    sobre.ProcesarSobreCostos(this.opcionesAnalisis, "Descripcion", costoDirecto, costoDirectoMn, costoDirectoMe);
                    // Runs after ProcesarSobreCostos so that the cost and price rows are built
                    // against the band as that call left it.
                    CompletarInfoSobrecostos(bandaDestino);
                    // Clears the background colour of every control in every band of
                    // DetailReport1.
                    foreach (Band band in ((DetailReportBand)detalleOrigen).Bands)
                    {
                        foreach (XRControl ctrl in band.AllControls<XRControl>())
                        {
                            ctrl.BackColor = System.Drawing.Color.Transparent;
                        }
                    }
                }

                // The group header is built only for the generic band set, from the columns of
                // SubBandComponenteTodos into SubBand1.
                if (bandEncabezado.Name == bandaEncTodos)
                {
                    Band bandOrigen = serviceManejoDeTags.GetSubBandByName("SubBandComponenteTodos");
                    CreateGroupHeader(bandOrigen, serviceManejoDeTags.GetSubBandByName("SubBand1"));
                }
                this.CreateFooterDetail(bandDetalle, inferiorDetalle);
                // Breakdown columns use only the desglose equivalences, and the header argument is
                // null, so only the breakdown detail band gets columns.
                servicioTraduccion.CreateColumnsFromPresentation(item.Value, this.equivaleciasDesglose, null, bandDetalleDesglose);

                // A new Font is built per control because the style cannot be changed on an
                // existing font; this sets breakdown detail text in italics.
                foreach (XRControl ctrl in bandDetalleDesglose.AllControls<XRControl>())
                {
                    ctrl.Font = new Font(ctrl.Font.FontFamily, ctrl.Font.Size, FontStyle.Italic);
                }
                
                // Built from the breakdown detail band, so it must come after that band's columns
                // exist.
                this.CreateFooterDesglose(bandDetalleDesglose, inferiorDesglose);

                // The Font constructor without a style gives the regular style, so footer cells
                // copied from italic breakdown controls lose the italics.
                foreach (XRControl ctrl in inferiorDesglose.AllControls<XRControl>())
                {
                    ctrl.Font = new Font(ctrl.Font.FontFamily, ctrl.Font.Size);
                }
            }
        }

        /// <summary>
        /// Completar información de sobrecostoss
        /// </summary>
        /// <param name="detalleOrigen"></param>
        private void CompletarInfoSobrecostos(Band detalleOrigen)
        {
            // Band names here are fixed and must exist in the report layout: DetailReport1, whose
            // report footer gets the price rows, and EncabezadoDeSobrecostos, whose table gets the
            // direct-cost row.
            Band detalleSobreCostos = serviceManejoDeTags.GetSubBandByName("DetailReport1");
            Band footerOriginal = this.reporte.Bands[BandKind.ReportFooter];
            Band footer = ((DetailReportBand)detalleSobreCostos).Bands[BandKind.ReportFooter];
            Band encabezado = serviceManejoDeTags.GetBandByName("EncabezadoDeSobrecostos");
            // Mask built from the decimal count, for example Porcentajes = 2 gives "!n2", which is
            // inserted into the tax caption below.
            string maskPorcentaje = "!n" + decInfo.Porcentajes;

            // Tables stay between BeginInit and EndInit while rows and cells are added; the
            // finally block ends all three even when a step throws.
            XRTable tbl = serviceManejoDeTags.ObtenerContenedor(footer);
            tbl.BeginInit();
            XRTableRow rPU = new XRTableRow();
            tbl.Rows.Add(rPU);
            // Rows are named "tbRow" plus the owning band's name, giving each generated row a name
            // tied to its band.
            rPU.Name = "tbRow" + footer.Name;

            XRTableRow rImpuesto = new XRTableRow();
            // The tax row joins the table only when tax printing is on; the lambda below also
            // fills it only in that case.
            if (opcionesAnalisis.ImprimirImpuesto)
            {
                tbl.Rows.Add(rImpuesto);
            }
            XRTableRow rPrecioConImpuesto = new XRTableRow();
            tbl.Rows.Add(rPrecioConImpuesto);

            XRTable tblEnc = serviceManejoDeTags.ObtenerContenedor(encabezado);
            tblEnc.BeginInit();
            XRTableRow rCD = new XRTableRow();
            tblEnc.Rows.Add(rCD);
            rCD.Name = "tbRow" + encabezado.Name;

            
            XRTable tblFooter = serviceManejoDeTags.ObtenerContenedor(footerOriginal);
            tblFooter.BeginInit();
            XRTableRow tbRowFooterTotal = new XRTableRow();
            tbRowFooterTotal.Name = "tbRowTotal" + footerOriginal.Name;
            XRTableRow tbRowFooterTotalMn = new XRTableRow();
            tbRowFooterTotalMn.Name = "tbRowTotalMn" + footerOriginal.Name;
            XRTableRow tbRowFooterTotalMe = new XRTableRow();
            tbRowFooterTotalMe.Name = "tbRowTotalMe" + footerOriginal.Name;
            
            // Records which kinds of total column the band has, each kind once, in the order first
            // met; it drives the rows added after the loop.
            List<string> totales = new List<string>();
            try
            {
                //Footer
                reporte.ProcesaTagsEspeciales(detalleOrigen, (control, binding) =>
                {
                    // Takes the text after the last dot of the data member, for example
                    // "Componentes.Total" gives "Total"; with no dot LastIndexOf returns -1 and
                    // the whole string is kept.
                    int pos = binding.DataMember.LastIndexOf('.');
                    string field = binding.DataMember.Substring(pos + 1);
                    // The description column holds the row captions, so the labels line up under
                    // it.
                    if (field == "Descripcion")
                    {
                        serviceManejoDeTags.CreaCeldaEnRow(rCD,control, "Costo directo", null, true);
                        if (opcionesAnalisis.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Precio unitario", null, true);
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, reporte.ImpuestoName + " ([Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto" + maskPorcentaje + "]%)", null, true);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, "Total", null, true);
                        }
                        else
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Precio unitario", null, true);
                        }
                    }
                    else if (field == "Total" || field == "calculatedFieldTotal")
                    {
                        // Both the stored field and its calculated-field form count as the same
                        // kind, and Contains keeps the kind from being listed twice.
                        if (!totales.Contains("total"))
                            totales.Add("total");
                        // Value cells reuse the source binding, passed as the last argument, and
                        // point at Concepto fields: base cost in the header row and unit price in
                        // the footer rows.
                        serviceManejoDeTags.CreaCeldaEnRow(rCD,control, "Concepto.CostoBase", null, true, binding);
                        serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitario",  null, true, binding);
                        if (opcionesAnalisis.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, "Concepto.ImporteImpuesto",  null, true, binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, "Concepto.ImportePUeImpuesto",  null, true, binding);
                        }
                    }
                    else if (field == "TotalMonedaNacional" || field == "calculatedFieldTotalMN")
                    {
                        if (!totales.Contains("totalMn"))
                            totales.Add("totalMn");
                        serviceManejoDeTags.CreaCeldaEnRow(rCD,control, "Concepto.CostoBaseMn",  null, true, binding);
                        serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitarioMonedaNacional",  null, true, binding);
                        if (opcionesAnalisis.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, "Concepto.ImporteImpuestoMN",  null, true, binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, "Concepto.ImportePUeImpuestoMN",  null, true, binding);
                        }
                    }
                    else if (field == "TotalMonedaExtranjera" || field == "calculatedFieldTotalME")
                    {
                        if (!totales.Contains("totalMe"))
                            totales.Add("totalMe");
                        serviceManejoDeTags.CreaCeldaEnRow(rCD,control, "Concepto.CostoBaseMe",  null, true, binding);
                        serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitarioMonedaExtranjera",  null, true, binding);
                        if (opcionesAnalisis.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, "Concepto.ImporteImpuestoME",  null, true, binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, "Concepto.ImportePUeImpuestoME",  null, true, binding);
                        }
                    }
                    else
                    {
                        // Columns that are neither description nor total still get an empty cell
                        // in each filled row, so every row keeps one cell per source column and
                        // the cells line up.
                        serviceManejoDeTags.CreaCeldaEnRow(rCD, control, "");
                        if (opcionesAnalisis.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "");
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, "");
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, "");
                        }
                        else
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "");
                        }
                    }

                    // Overwritten for every control, so these rows end up with the font of the
                    // last control processed.
                    tbRowFooterTotal.Font = control.Font;
                    tbRowFooterTotalMn.Font = control.Font;
                    tbRowFooterTotalMe.Font = control.Font;
                });

                //Letra en total
                if (opcionesAnalisis.ImporteConLetra && totales.Count > 0)
                {
                    // Adds one row per total kind in the order recorded. Each row is bound to the
                    // with-tax amount when tax printing is on, and to the plain unit price
                    // otherwise.
                    foreach (string tipoTotal in totales)
                    {
                        if (tipoTotal == "total")
                        {
                            //footer
                            tblFooter.Rows.Add(tbRowFooterTotal);
                            if (opcionesAnalisis.ImprimirImpuesto)
                            {
                                serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotal, "Concepto.ImportePUeImpuesto", true);
                            }
                            else
                            {
                                serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotal, "Concepto.PrecioUnitario", true);
                            }
                        }
                        else if (tipoTotal == "totalMn")
                        {
                            //footer
                            tblFooter.Rows.Add(tbRowFooterTotalMn);
                            if (opcionesAnalisis.ImprimirImpuesto)
                            {
                                serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMn, "Concepto.ImportePUeImpuestoMN", true);
                            }
                            else
                            {
                                serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMn, "Concepto.PrecioUnitarioMonedaNacional", true);
                            }
                        }
                        else if (tipoTotal == "totalMe")
                        {
                            //footer
                            tblFooter.Rows.Add(tbRowFooterTotalMe);
                            if (opcionesAnalisis.ImprimirImpuesto)
                            {
                                serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMe, "Concepto.ImportePUeImpuestoME", true);
                            }
                            else
                            {
                                serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMe, "Concepto.PrecioUnitarioMonedaExtranjera", true);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // AdjustSize runs before EndInit on each table; tbl is sized first so that its
                // final width can be copied to the report footer table.
                tblEnc.AdjustSize();
                tblEnc.EndInit();
                tbl.AdjustSize();
                tbl.EndInit();
                tblFooter.AdjustSize();
                // Makes the report footer table as wide as the DetailReport1 footer table.
                tblFooter.Width = tbl.Width;
                tblFooter.EndInit();
            }
        }

        /// <summary>
        /// Cargar los nombres de los recursos matrices alternos (Desglose de Matrices)
        /// </summary>
        private void CreateGroupHeader(Band bandOrigen, Band bandDestino)
        {
            // Adds one row to the destination table and one bold cell in it per control of the
            // origin band, copying the control's properties first.
            XRTable tbl = serviceManejoDeTags.ObtenerContenedor(bandDestino);
            tbl.BeginInit();
            XRTableRow tbRow = new XRTableRow();
            tbl.Rows.Add(tbRow);
            tbRow.Name = "tbRow" + bandDestino.Name;
            try
            {
                int nControl = 0;
                // The counter lives outside the lambda so it counts controls across calls; only
                // the first one gets the alias text.
                reporte.ProcesaTagsEspeciales(bandOrigen, (control, binding) =>
                    {
                        XRTableCell celda = servicioTraduccion.CreaCelda();
                        tbRow.Controls.Add(celda);
                        reporte.ServicioTraduccionBaseAReporte.CopyProperties(control, celda, false);
                        // Bold is applied after CopyProperties because that copy would otherwise
                        // bring back the source control's font.
                        celda.Font = new Font(control.Font, FontStyle.Bold);

                        if (nControl == 0)
                        {
                            celda.Text = "[Recurso.Naturaleza.Alias]";
                            celda.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
                        }
                        nControl++;
                    });
                // The first two cells are merged by adding the second width to the first and
                // removing the second, for example widths 120 and 40 give one cell of 160.
                if (tbRow.Cells.Count > 1)
                {
                    int width = tbRow.Cells[0].Width + tbRow.Cells[1].Width;
                    tbRow.Cells.RemoveAt(1);
                    tbRow.Cells[0].Width = width;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                tbl.AdjustSize();
                tbl.EndInit();
            }
        }

        /// <summary>
        /// Footer en independiente del grupo en desglose
        /// </summary>
        /// <param name="bandOrigen"></param>
        /// <param name="bandDestino"></param>
        private void CreateFooterDetail(Band bandOrigen, Band bandDestino)
        {
            // Without a total column the footer would hold no amounts, so no row is added.
            if (!serviceManejoDeTags.ExisteColumnaTotal(bandOrigen))
                return;
            
            XRTable tbl = serviceManejoDeTags.ObtenerContenedor(bandDestino);
            tbl.BeginInit();
            XRTableRow tbRow = new XRTableRow();
            tbl.Rows.Add(tbRow);
            tbRow.Name = "tbRow" + bandDestino.Name;
            try
            {
                int nControl = 0;
                reporte.ProcesaTagsEspeciales(bandOrigen, (control, binding) =>
                {
                    int pos = binding.DataMember.LastIndexOf('.');
                    string field = binding.DataMember.Substring(pos + 1);
                    // The first control becomes the caption cell, whatever field it is bound to.
                    if (nControl == 0)
                    {
                        serviceManejoDeTags.CreaTableCellEnRow(control,
                            "Total de [Componente.Recurso.Naturaleza.Alias]", tbRow, null, false, true).TextAlignment = 
                            DevExpress.XtraPrinting.TextAlignment.TopLeft;
                    }
                    else if (field == "Total" || field == "calculatedFieldTotal")
                    {
                        // Each total kind gets a group footer cell bound to the matching
                        // Componente field.
                        serviceManejoDeTags.CreaEtiquetaPieAgrupacion(tbRow, control, "Componente.Total");
                    }
                    else if (field == "TotalMonedaNacional" || field == "calculatedFieldTotalMN")
                    {
                        serviceManejoDeTags.CreaEtiquetaPieAgrupacion(tbRow, control, "Componente.TotalMonedaNacional");
                    }
                    else if (field == "TotalMonedaExtranjera" || field == "calculatedFieldTotalME")
                    {
                        serviceManejoDeTags.CreaEtiquetaPieAgrupacion(tbRow, control, "Componente.TotalMonedaExtranjera");
                    }
                    else
                    {
                        // Other columns get blank cells so positions match the detail band.
                        serviceManejoDeTags.CreaTableCellEnRow(control, "", tbRow);
                    }
                    nControl++;
                });
                // Merges the first three cells by adding their widths: for example 80, 30 and 20
                // give one cell of 130. RemoveAt(1) runs twice because the third cell shifts to
                // index 1 after the first removal.
                if (tbRow.Cells.Count > 2)
                {
                    int width = tbRow.Cells[0].Width + tbRow.Cells[1].Width + tbRow.Cells[2].Width;
                    tbRow.Cells.RemoveAt(1);
                    tbRow.Cells.RemoveAt(1);
                    tbRow.Cells[0].Width = width;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                tbl.AdjustSize();
                tbl.EndInit();
            }
        }

        /// <summary>
        /// Footer del desglose
        /// </summary>
        /// <param name="bandOrigen"></param>
        /// <param name="bandDestino"></param>
        private void CreateFooterDesglose(Band bandOrigen, Band bandDestino)
        {
            // Three rows are inserted at positions 0, 1 and 2, above any rows the table already
            // has, and each gets a BeforePrint handler that can suppress it per record.
            XRTable tbl = serviceManejoDeTags.ObtenerContenedor(bandDestino);
            tbl.BeginInit();
            XRTableRow rSuma = new XRTableRow();
            tbl.Rows.Insert(0, rSuma);
            rSuma.CanShrink = true;
            rSuma.CanGrow = true;
            rSuma.BeforePrint += RSuma_BeforePrint;
            XRTableRow rEjecutoras = new XRTableRow();
            rEjecutoras.CanShrink = true;
            rEjecutoras.CanGrow = true;
            tbl.Rows.Insert(1, rEjecutoras);
            rEjecutoras.BeforePrint += REjecutoras_BeforePrint;
            XRTableRow rRendimiento = new XRTableRow();
            rRendimiento.CanShrink = true;
            rRendimiento.CanGrow = true;
            tbl.Rows.Insert(2, rRendimiento);
            rRendimiento.BeforePrint += RRendimiento_BeforePrint; 
            try
            {
                // Masks append a decimal count to a prefix, for example CantidadesEnMatrices = 4
                // gives "!c4"; they are placed inside the bracketed field expressions below.
                string maskCantidades = "!c" + decInfo.CantidadesEnMatrices;
                string maskCostos = "!n" + decInfo.Costos;
                string maskPorcentajes = "!p" + decInfo.Porcentajes;

                reporte.ProcesaTagsEspeciales(bandOrigen, (control, binding) =>
                {
                    int pos = binding.DataMember.LastIndexOf('.');
                    string field = binding.DataMember.Substring(pos + 1);
                    // The description column carries the row labels, aligned right, and in the two
                    // lower rows it shows calculated-field values rather than fixed text.
                    if (field == "Descripcion" || field == "Recurso_Descripcion")
                    {
                        serviceManejoDeTags.CreaCeldaEnRow(rSuma, control, "SUMA").TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
                        serviceManejoDeTags.CreaCeldaEnRow(rEjecutoras, control, "[calculatedFieldUnidadesEjecutoras" + maskCantidades + "]").TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
                        serviceManejoDeTags.CreaCeldaEnRow(rRendimiento, control, "[CalculateFieldRendimientoCantidad" + maskCantidades + "]").TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
                    }
                    else if (field == "Total" || field == "calculatedFieldTotal")
                    {
                        // The SUMA row gets the total itself through CreaTotalEnRow, while the
                        // other two rows show calculated amounts.
                        serviceManejoDeTags.CreaTotalEnRow(rSuma, control, binding, null, "SUMA");
                        // Keeps the part of the format string before the first '{', for example "$
                        // {0:n2}" gives "$ ". The format string must contain '{', since IndexOf
                        // would return -1 and Substring would throw.
                        string prefijo = binding.FormatString.Substring(0, binding.FormatString.IndexOf('{'));
                        serviceManejoDeTags.CreaCeldaEnRow(rEjecutoras, control, prefijo + "[calculatedFieldImporteParcial" + maskCostos + "]");
                        serviceManejoDeTags.CreaCeldaEnRow(rRendimiento, control, prefijo + "[calculatedFieldImporteConRendimiento" + maskCostos + "]");
                    }
                    else if (field == "TotalMonedaNacional" || field == "calculatedFieldTotalMN")
                    {
                        serviceManejoDeTags.CreaTotalEnRow(rSuma, control, binding, null, "SUMA");
                        string prefijo = binding.FormatString.Substring(0, binding.FormatString.IndexOf('{'));
                        serviceManejoDeTags.CreaCeldaEnRow(rEjecutoras, control, prefijo + "[calculatedFieldImporteParcialMN" + maskCostos + "]");
                        serviceManejoDeTags.CreaCeldaEnRow(rRendimiento, control, prefijo + "[calculatedFieldImporteConRendimientoMN" + maskCostos + "]");
                    }
                    else if (field == "TotalMonedaExtranjera" || field == "calculatedFieldTotalME")
                    {
                        serviceManejoDeTags.CreaTotalEnRow(rSuma, control, binding, null, "SUMA");
                        string prefijo = binding.FormatString.Substring(0, binding.FormatString.IndexOf('{'));
                        serviceManejoDeTags.CreaCeldaEnRow(rEjecutoras, control, prefijo + "[calculatedFieldImporteParcialME" + maskCostos + "]");
                        serviceManejoDeTags.CreaCeldaEnRow(rRendimiento, control, prefijo + "[calculatedFieldImporteConRendimientoME" + maskCostos + "]");
                    }
                    else if (field == "PorcentajeParticipacion" || field == "calculatedFieldPorcentajeParticipacion")
                    {
                        // Percentage columns leave the first two rows empty and show the
                        // participation percentage only on the rendimiento row.
                        serviceManejoDeTags.CreaCeldaEnRow(rSuma, control, "");
                        serviceManejoDeTags.CreaCeldaEnRow(rEjecutoras, control, "");
                        serviceManejoDeTags.CreaCeldaEnRow(rRendimiento, control, "[calculatedFieldImportePorcentajeParticipacion" + maskPorcentajes + "]");
                    }
                    else
                    {
                        // Unlisted columns get empty cells in all three rows so the row widths
                        // follow the band's columns.
                        serviceManejoDeTags.CreaCeldaEnRow(rSuma, control, "");
                        serviceManejoDeTags.CreaCeldaEnRow(rEjecutoras, control, "");
                        serviceManejoDeTags.CreaCeldaEnRow(rRendimiento, control, "");
                    }
                });
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                tbl.AdjustSize();
                tbl.EndInit();
            }
        }
        /// <summary>
        /// Prints the SUMA row only when the current record exists and its RecursoDesglosado column
        /// is true.
        /// </summary>
        private void RSuma_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Expects exactly one top-level band named DetailReport; SingleOrDefault throws on
            // duplicates and yields null when the name is missing.
            DetailReportBand bandPadre = (DetailReportBand)(this.reporte.Bands.Cast<Band>().SingleOrDefault(b => b.Name == "DetailReport"));
            RecursoComponente recComp = (RecursoComponente)bandPadre.GetCurrentRow();
            // The cast to bool needs the column value to be a non-null bool.
            e.Cancel = recComp == null || !(bool)bandPadre.GetCurrentColumnValue("RecursoDesglosado");
        }
        private void REjecutoras_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DetailReportBand bandPadre = (DetailReportBand)(this.reporte.Bands.Cast<Band>().SingleOrDefault(b => b.Name == "DetailReport"));
            RecursoComponente recComp = (RecursoComponente)bandPadre.GetCurrentRow();
            // Same test as the SUMA row, and the row is also hidden when the component has exactly
            // one element (NoElementos == 1).
            e.Cancel = recComp == null || !(bool)bandPadre.GetCurrentColumnValue("RecursoDesglosado") || recComp.NoElementos == 1;
        }
        private void RRendimiento_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DetailReportBand bandPadre = (DetailReportBand)(this.reporte.Bands.Cast<Band>().SingleOrDefault(b => b.Name == "DetailReport"));
            RecursoComponente recComp = (RecursoComponente)bandPadre.GetCurrentRow();

            // No current record means nothing to show, so the row is cancelled before any column
            // or parameter is read.
            if (recComp == null)
            {
                e.Cancel = true;
                return;
            }

            // && binds tighter than ||, so the row prints in three cases. The first is a breakdown
            // resource. The second is a simple labour resource when ImprimirRendimientosMO is
            // true. The third is an equipment resource when ImprimirRendimientosDeEquipo is true.
            bool esMOoEQ = (bool)bandPadre.GetCurrentColumnValue("RecursoDesglosado") || 
                ((bool)reporte.Parameters["ImprimirRendimientosMO"].Value && recComp.Recurso.Tipo == TipoDeRecurso.ManoDeObra && recComp.Recurso.Composicion == ComposicionDeRecurso.Simple) ||
                (bool)reporte.Parameters["ImprimirRendimientosDeEquipo"].Value && recComp.Recurso.Tipo == TipoDeRecurso.Equipo;

             e.Cancel = !esMOoEQ;
        }

        #region Info de recursos padres
        /// <summary>
        /// Configurar info para recurso padre en el caso de Hoja de precios y recurso padre exacto
        /// </summary>
        /// <param name="fieldCantidad"></param>
        /// <param name="fieldPU"></param>
        /// <param name="fieldTotal"></param>
        public void ConfigurarRecursoPadreSegunPresentacionHP(ControlPresentation presentacion, string fieldCantidad, string fieldPU, string fieldTotal)
        {
            // ClaveDeRenglon, Clave, fieldPU and fieldTotal are matched exactly, while Unidad and
            // fieldCantidad are matched by substring. A column whose name contains "UnidadMatriz"
            // therefore also matches colUnidad if it comes first.
            ColumnPresentation colClavePadre = presentacion.Columns.FirstOrDefault(col => col.FieldName == "ClaveDeRenglon");
            ColumnPresentation colClave = presentacion.Columns.FirstOrDefault(col => col.FieldName == "Clave");
            ColumnPresentation colUnidad = presentacion.Columns.FirstOrDefault(col => col.FieldName.Contains("Unidad"));
            ColumnPresentation colUnidadMatriz = presentacion.Columns.FirstOrDefault(col => col.FieldName.Contains("UnidadMatriz"));

            ColumnPresentation colCantidad = string.IsNullOrEmpty(fieldCantidad) ? null : presentacion.Columns.FirstOrDefault(col => col.FieldName.Contains(fieldCantidad));
            ColumnPresentation colPU = string.IsNullOrEmpty(fieldPU) ? null : presentacion.Columns.FirstOrDefault(col => col.FieldName == fieldPU);
            ColumnPresentation colTotal = string.IsNullOrEmpty(fieldTotal) ? null : presentacion.Columns.FirstOrDefault(col => col.FieldName == fieldTotal);

            // Both tables are optional; each is edited only when found, and each is ended in the
            // finally block only when found.
            XRTable tblPadreKeyValues = this.reporte.FindControl("xrTableRecursoPadre", true) as XRTable;
            XRTable tblPadreValues = this.reporte.FindControl("xrTableValoresRecursoPadre", true) as XRTable;
            try
            {
                // The first column's font is applied to every control of either table; a
                // presentation with no columns leaves colFirst null.
                ColumnPresentation colFirst = presentacion.Columns.FirstOrDefault();
                if (tblPadreValues != null)
                {
                    tblPadreValues.BeginInit();
                    foreach (XRControl ctrl in tblPadreValues.AllControls<XRControl>())
                    {
                        ctrl.Font = colFirst.Font;
                    }
                }

                if (tblPadreKeyValues != null)
                {
                    tblPadreKeyValues.BeginInit();
                    foreach (XRControl ctrl in tblPadreKeyValues.AllControls<XRControl>())
                    {
                        ctrl.Font = colFirst.Font;
                    }

                    if (colCantidad != null)
                    {
                        // A display mask with no '{' is wrapped as a composite format, for example
                        // "n2" becomes "{0:n2}", while one that already has a placeholder is used
                        // as is.
                        string cadena = colCantidad.DisplayMask.IndexOf("{", StringComparison.InvariantCultureIgnoreCase) > -1 ? 
                            colCantidad.DisplayMask : "{0:" + colCantidad.DisplayMask + "}";
                        FormatControl("cellCantidad", 0, cadena);
                    }
                    if (colPU != null)
                    {
                        string cadena = colPU.DisplayMask.IndexOf("{", StringComparison.InvariantCultureIgnoreCase) > -1 ?
                            colPU.DisplayMask : "{0:" + colPU.DisplayMask + "}";
                        FormatControl("cellPrecioUnitario", 0, cadena);
                    }
                    if (colTotal != null)
                    {
                        string cadena = colTotal.DisplayMask.IndexOf("{", StringComparison.InvariantCultureIgnoreCase) > -1 ?
                            colTotal.DisplayMask : "{0:" + colTotal.DisplayMask + "}";
                        FormatControl("cellTotal", 0, cadena);
                    }

                    // A caption row is hidden when its column is missing, not printable or not
                    // visible; otherwise its cell shows the column header followed by a colon.
                    if (colClavePadre == null || !colClavePadre.IsPrintable || !colClavePadre.Visible)
                    {
                        OcultaControl("cellTitClave");
                    }
                    else
                    {
                        SetTextControl("cellTitClave", colClavePadre.HeaderCaption + ":");
                    }

                    if (colClave == null || !colClave.IsPrintable || !colClave.Visible)
                    {
                        OcultaControl("cellTitClaveMatriz");
                    }
                    else
                    {
                        SetTextControl("cellTitClaveMatriz", colClave.HeaderCaption + ":");
                    }

                    if (colUnidad == null || !colUnidad.IsPrintable || !colUnidad.Visible)
                    {
                        OcultaControl("cellTitUnidad");
                    }
                    else
                    {
                        SetTextControl("cellTitUnidad", colUnidad.HeaderCaption + ":");
                    }

                    if (colUnidadMatriz == null || !colUnidadMatriz.IsPrintable || !colUnidadMatriz.Visible)
                    {
                        OcultaControl("cellTitUnidadMatriz");
                    }
                    else
                    {
                        SetTextControl("cellTitUnidadMatriz", colUnidadMatriz.HeaderCaption + ":");
                    }

                    if (colCantidad == null || !colCantidad.IsPrintable || !colCantidad.Visible)
                    {
                        OcultaControl("cellTitCantidad");
                    }
                    else
                    {
                        SetTextControl("cellTitCantidad", colCantidad.HeaderCaption + ":");
                    }

                    if (colPU == null || !colPU.IsPrintable || !colPU.Visible)
                    {
                        OcultaControl("cellTitPrecioUnitario");
                    }
                    else
                    {
                        SetTextControl("cellTitPrecioUnitario", colPU.HeaderCaption + ":");
                    }

                    if (colTotal == null || !colTotal.IsPrintable || !colTotal.Visible)
                    {
                        OcultaControl("cellTitTotal");
                    }
                    else
                    {
                        // Unlike the other captions, the total caption gets no colon.
                        SetTextControl("cellTitTotal", colTotal.HeaderCaption);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Each table found gets AdjustSize and then EndInit.
                if (tblPadreValues != null)
                {
                    tblPadreValues.AdjustSize();
                    tblPadreValues.EndInit();
                }
                if (tblPadreKeyValues != null)
                {
                    tblPadreKeyValues.AdjustSize();
                    tblPadreKeyValues.EndInit();
                }
            }
        }

        /// <summary>
        /// Configurar info para recurso padre en plantillas de catálogos
        /// </summary>
        public void ConfigurarRecursoPadreSegunPresentacionCatalogos(ControlPresentation presentacion)
        {
            // Catalog templates only show the Clave and Unidad captions; Unidad is matched by
            // substring, as in the HP variant.
            ColumnPresentation colClave = presentacion.Columns.FirstOrDefault(col => col.FieldName == "Clave");
            ColumnPresentation colUnidad = presentacion.Columns.FirstOrDefault(col => col.FieldName.Contains("Unidad"));

            // Same tables as the HP variant; either may be absent.
            XRTable tblPadreKeyValues = this.reporte.FindControl("xrTableRecursoPadre", true) as XRTable;
            XRTable tblPadreValues = this.reporte.FindControl("xrTableValoresRecursoPadre", true) as XRTable;
            try
            {
                ColumnPresentation colFirst = presentacion.Columns.FirstOrDefault();
                if (tblPadreValues != null)
                {
                    tblPadreValues.BeginInit();
                    foreach (XRControl ctrl in tblPadreValues.AllControls<XRControl>())
                    {
                        ctrl.Font = colFirst.Font;
                    }
                }

                if (tblPadreKeyValues != null)
                {
                    tblPadreKeyValues.BeginInit();
                    foreach (XRControl ctrl in tblPadreKeyValues.AllControls<XRControl>())
                    {
                        ctrl.Font = colFirst.Font;
                    }

                    // Hides the caption row or sets its caption, with the same rule as the HP
                    // variant.
                    if(colClave == null || !colClave.IsPrintable || !colClave.Visible)
                    {
                        OcultaControl("cellTitClave");
                    }
                    else
                    {
                        SetTextControl("cellTitClave", colClave.HeaderCaption + ":");
                    }

                    if(colUnidad == null || !colUnidad.IsPrintable || !colUnidad.Visible)
                    {
                        OcultaControl("cellTitUnidad");
                    }
                    else
                    {
                        SetTextControl("cellTitUnidad", colUnidad.HeaderCaption + ":");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (tblPadreValues != null)
                {
                    tblPadreValues.AdjustSize();
                    tblPadreValues.EndInit();
                }
                if (tblPadreKeyValues != null)
                {
                    tblPadreKeyValues.AdjustSize();
                    tblPadreKeyValues.EndInit();
                }
            }
        }

        /// <summary>
        /// Replaces the first data binding with a copy that has the same property, source and
        /// member but the new format string; nothing happens when the control, the mask or a
        /// binding is missing.
        /// </summary>
        private void FormatControl(string name, int width, string mask)
        {
            XRControl ctrl = this.reporte.FindControl(name, true);
            if (ctrl != null && !string.IsNullOrEmpty(mask))
            {
                XRBindingCollection bindings = ctrl.DataBindings;
                if (bindings != null && bindings.Count > 0)
                {
                    XRBinding xrBinding = bindings[0];
                    // The binding is removed before adding its replacement, which leaves the
                    // control with one binding for that property.
                    ctrl.DataBindings.Remove(xrBinding);
                    ctrl.DataBindings.Add(xrBinding.PropertyName, xrBinding.DataSource, xrBinding.DataMember, mask);
                }
            }
        }
        /// <summary>
        /// Hides the whole table row that holds the named control rather than the control alone;
        /// the parent must be an XRTableRow or the cast throws.
        /// </summary>
        private void OcultaControl(string name)
        {
            XRControl ctrl = this.reporte.FindControl(name, true);
            if (ctrl != null && ctrl.Parent != null)
            {
                ((XRTableRow)ctrl.Parent).Visible = false;
            }
        }
        /// <summary>
        /// Sets the text only when the control is found; a missing name is ignored.
        /// </summary>
        private void SetTextControl(string name, string etiqueta)
        {
            XRControl ctrl = this.reporte.FindControl(name, true);
            if (ctrl != null)
            {
                ctrl.Text = etiqueta;
            }
        }
        #endregion
    }
}
