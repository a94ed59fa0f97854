/*
 * Builds the layout of a DevExpress unit-price breakdown report at runtime by filling the template
 * bands of a ReporteModulo1Base with table rows derived from a grid presentation.
 * ProcesarReporteExplosion is the entry point. It first creates the "DetailReport" columns and the
 * surcharge section, then adds a group header row and a group footer row, and finally builds the
 * direct-cost, unit-price, tax and total rows plus optional amount-in-words rows. Every header and
 * footer pass walks the controls of a detail band through ProcesaTagsEspeciales and adds one cell
 * per control, so the columns must already exist when those passes run.
 * ProcesarConceptosSegunPresentacion is a separate public step that formats and labels the
 * parent-resource tables from another presentation, and each table edit is wrapped in
 * BeginInit/EndInit with AdjustSize in a finally block.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.BusinessDomain;
using JalreRex.Presentation;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.BusinessDomain.Propuesta;
using System.Windows.Forms;
using TextAlignment = DevExpress.XtraPrinting.TextAlignment;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Lays out one target report. Every field except the options and decimal info is built over
    /// that same report instance, so the helpers and the report must not be swapped after
    /// construction.
    /// </summary>
    public class ServicioReportesSistemaExplosionDePreciosUnitarios<TObject> where TObject : JalreRex.Commons.Services.Reporting.Custom.ReportTelrovikBase
    {
        ReporteModulo1Base reporte;
        OpcionesReporteExplosionPU opcionesImpresion;
        /// <summary>
        /// Decimal-place settings, passed on to the surcharge service and used to build the
        /// percentage mask in the tax label.
        /// </summary>
        private CalculosDecimalesInfo decInfo;
        ControlPresentation presentation;
        /// <summary>
        /// Tag helper created over the report in the constructor. It is used for band lookup, for
        /// finding the container table of a band, and for creating cells and totals in rows.
        /// </summary>
        ServicioManejoDeTags<JalreRex.Commons.Services.Reporting.Custom.ReportTelrovikBase> serviceManejoDeTags;
        /// <summary>
        /// Translation service built in the constructor over this report; the instance passed to
        /// the constructor is not kept.
        /// </summary>
        private ServicioTraduccionVistaAReporte servicioTraduccion;
        /// <summary>
        /// Field-name equivalences handed to CreateColumnsFromPresentation when the detail columns
        /// are generated.
        /// </summary>
        private Dictionary<string, string> equivalenciasDesglose;

        public ServicioReportesSistemaExplosionDePreciosUnitarios(ReporteModulo1Base reporteBase, OpcionesReporteExplosionPU opcionesDeDialogo,
            ControlPresentation presentacion, CalculosDecimalesInfo decimalesInfo, ServicioTraduccionVistaAReporte servicioTraduccionVista, Dictionary<string, string> equivalenciasDesglose)
        {
            reporte = reporteBase;
            opcionesImpresion = opcionesDeDialogo;
            presentation = presentacion;
            decInfo = decimalesInfo;
            this.serviceManejoDeTags = new ServicioManejoDeTags<JalreRex.Commons.Services.Reporting.Custom.ReportTelrovikBase>(reporte);
            this.equivalenciasDesglose = equivalenciasDesglose;
            // Only PrinterPreferences and ReportTarget are taken from the caller's translation
            // service. The remaining arguments are null or false, and the report and presentation
            // are the ones stored above.
            servicioTraduccion = new ServicioTraduccionVistaAReporte(reporte, presentation, null, servicioTraduccionVista.PrinterPreferences, null, servicioTraduccionVista.ReportTarget, false);
        }

        /// <summary>
        /// Runs the whole layout in a fixed order: the columns and surcharge rows come first, and
        /// the cost summary is built last from the concept detail controls that now exist.
        /// </summary>
        public void ProcesarReporteExplosion()
        {
            InicializaBandas();

            this.CreateFooterDetailAndSobrecostos();
        }

        private void InicializaBandas()
        {
            // The casts require a band named "DetailReport" that is a DetailReportBand. If the
            // lookup returns null, the cast passes the null through and reading Bands throws.
            Band detailReportBand = serviceManejoDeTags.GetBandByName("DetailReport");
            Band detailRefBand = ((DetailReportBand)detailReportBand).Bands[BandKind.Detail];
            Band headerDetailBand = ((DetailReportBand)detailReportBand).Bands[BandKind.PageHeader];

            // Creates the presentation's columns in the page header and the detail band of
            // DetailReport. All later passes over the Detail band read the controls created here.
            servicioTraduccion.CreateColumnsFromPresentation(presentation, equivalenciasDesglose, headerDetailBand, detailRefBand);

            // The surcharge section lives in "DetailReport1". The concept detail band is fetched
            // again and is the same band as detailRefBand above.
            Band SobrecostosDetailRef = ((DetailReportBand)serviceManejoDeTags.GetBandByName("DetailReport1")).Bands[BandKind.Detail];
            Band conceptoDetailRef = ((DetailReportBand)serviceManejoDeTags.GetBandByName("DetailReport")).Bands[BandKind.Detail];
            var servicioDeSobrecostos = new ServicioReportesSistemaConSobrecostos<JalreRex.Commons.Services.Reporting.Custom.ReportTelrovikBase>(reporte, conceptoDetailRef, SobrecostosDetailRef, this.decInfo);
            // These four field names are the same property names that the footer passes later
            // match to pick the description and the three currency amount columns.
            servicioDeSobrecostos.ProcesarSobreCostos(opcionesImpresion, "Descripcion", "Importe", "ImporteMn", "ImporteMe");

            this.CreateGroupHeader(detailReportBand);

            CreateFooterDetailReport(detailReportBand);

        }


        /// <summary>
        /// Adds one row to the group header container with one cell per detail control. The first
        /// cell shows the resource nature alias, left-aligned, and the others are created from the
        /// matching control with no text, so the cells keep the detail column layout.
        /// </summary>
        private void CreateGroupHeader(Band detailBand)
        {
            Band headerDetailBand = ((DetailReportBand)detailBand).Bands[BandKind.GroupHeader];
            XRTable containing = serviceManejoDeTags.ObtenerContenedor(headerDetailBand);
            containing.BeginInit();
            XRTableRow row = new XRTableRow();
            containing.Rows.Add(row);
            row.Name = "tbRow" + headerDetailBand.Name;
            try
            {
                // The counter is captured by the callback and tells the first control apart from
                // the rest, in the order ProcesaTagsEspeciales visits them.
                int nControl = 0;

                reporte.ProcesaTagsEspeciales(((DetailReportBand)detailBand).Bands[BandKind.Detail], (control, binding) =>
                {
                    int i = binding.DataMember.LastIndexOf('.');
                    string bindProperty = binding.DataMember.Substring(i + 1);
                    if (nControl == 0)
                    {
                        ((XRTableCell)serviceManejoDeTags.CreaCeldaEnRow(row, control, "[Recurso.Naturaleza.Alias]", alinea: true)).TextAlignment = TextAlignment.TopLeft;
                    }
                    else
                    {
                        serviceManejoDeTags.CreaCeldaEnRow(row, control);
                    }
                    nControl++;
                });

                if (row.Cells.Count > 2)
                {
                    //se remueven la segunda y la tercera celda dejando la primera con el tamaño de las tres 

                    //para tener un estilo como de dependencia 
                    int ancho = row.Cells[0].Width + row.Cells[1].Width + row.Cells[2].Width;
                    // Removing index 1 twice drops the original second cell and then the original
                    // third, because the list shifts after the first removal. For example, widths
                    // 120, 40 and 60 become one first cell of 220, followed by the fourth cell
                    // onward.
                    row.Cells.RemoveAt(1);
                    row.Cells.RemoveAt(1);
                    row.Cells[0].Width = ancho;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs even when cell creation throws, so the table always leaves its init state
                // and gets resized.
                containing.AdjustSize();
                containing.EndInit();
            }

        }

        /// <summary>
        /// Adds a group footer row aligned with the detail columns. The first cell is a "Total de"
        /// label with the alias, and the Importe, ImporteMn and ImporteMe columns get a SUMA total
        /// for their own property, while any other column gets a plain cell.
        /// </summary>
        private void CreateFooterDetailReport(Band detailBand)
        {
            Band headerDetailBand = ((DetailReportBand)detailBand).Bands[BandKind.GroupFooter];
            string refImporte = "Importe";
            string refImporteMn = "ImporteMn";
            string refImporteMe = "ImporteMe";
            XRTable containing = serviceManejoDeTags.ObtenerContenedor(headerDetailBand);
            containing.BeginInit();
            XRTableRow tbRow = new XRTableRow();
            containing.Rows.Add(tbRow);
            tbRow.Name = "tbRow" + headerDetailBand.Name;
            try
            {
                int nControl = 0;

                reporte.ProcesaTagsEspeciales(((DetailReportBand)detailBand).Bands[BandKind.Detail], (control, binding) =>
                {
                    // The property is the segment after the last dot. For example,
                    // "Componente.ImporteMn" yields "ImporteMn"; with no dot, LastIndexOf gives -1
                    // and Substring(0) returns the whole member.
                    int i = binding.DataMember.LastIndexOf('.');
                    string bindProperty = binding.DataMember.Substring(i + 1);
                    // The first-control check is tested before the amount checks, so a first
                    // column bound to an amount gets the label instead of a sum.
                    if (nControl == 0)
                    {
                        ((XRTableCell)serviceManejoDeTags.CreaCeldaEnRow(tbRow, control, "Total de [Componente.Recurso.Naturaleza.Alias]", alinea: true)).TextAlignment = TextAlignment.TopLeft;
                    }
                    else if (bindProperty == refImporte)
                    {
                        serviceManejoDeTags.CreaTotalEnRow(tbRow, control, binding, refImporte, "SUMA");
                    }
                    else if (bindProperty == refImporteMn)
                    {
                        serviceManejoDeTags.CreaTotalEnRow(tbRow, control, binding, refImporteMn, "SUMA");
                    }
                    else if (bindProperty == refImporteMe)
                    {
                        serviceManejoDeTags.CreaTotalEnRow(tbRow, control, binding, refImporteMe, "SUMA");
                    }
                    else
                    {
                        serviceManejoDeTags.CreaCeldaEnRow(tbRow, control);
                    }
                    nControl++;
                });

                if (tbRow.Cells.Count > 2)
                {
                    //se remueven la segunda y la tercera celda dejando la primera con el tamaño de las tres 

                    //para tener un estilo como de dependencia 
                    int ancho = tbRow.Cells[0].Width + tbRow.Cells[1].Width + tbRow.Cells[2].Width;
                    // The same three-cell merge as in the group header applies here, so a total
                    // created in the second or third cell does not survive it.
                    tbRow.Cells.RemoveAt(1);
                    tbRow.Cells.RemoveAt(1);
                    tbRow.Cells[0].Width = ancho;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                containing.AdjustSize();
                containing.EndInit();
            }
        }

        /// <summary>
        /// Builds the cost summary for each concept. A "Costo directo" row goes in the
        /// DetailReport1 page header, and unit-price, optional tax and total rows go in its group
        /// footer. Amount-in-words rows go in the report's group footer when requested.
        /// </summary>
        private void CreateFooterDetailAndSobrecostos()
        {


            Band conceptoDetailRef = ((DetailReportBand)serviceManejoDeTags.GetSubBandByName("DetailReport")).Bands[BandKind.Detail];
            Band SobrecostosDetailRef = serviceManejoDeTags.GetSubBandByName("DetailReport1");
            Band bancPiePagina = this.reporte.Bands[BandKind.GroupFooter];
            Band conceptoDetailFooter = ((DetailReportBand)SobrecostosDetailRef).Bands[BandKind.PageHeader];
            Band SobrecostosDetailFooter = ((DetailReportBand)SobrecostosDetailRef).Bands[BandKind.GroupFooter];

            // With Porcentajes equal to 2 this yields "!n2". It is placed inside the bracketed
            // percentage expression of the tax label.
            var maskPorcentaje = $"!n{decInfo.Porcentajes}";

            //calculos de costos directos 

            XRTable containing = serviceManejoDeTags.ObtenerContenedor(SobrecostosDetailFooter);
            containing.BeginInit();
            XRTableRow rPU = new XRTableRow();
            containing.Rows.Add(rPU);
            rPU.Name = "tbRow" + SobrecostosDetailFooter.Name;
            // The tax row is always created, but it is added to the table and filled only when the
            // tax is printed.
            XRTableRow rImpuesto = new XRTableRow();
            if (opcionesImpresion.ImprimirImpuesto)
            {
                containing.Rows.Add(rImpuesto);
            }
            XRTableRow rPrecioConImpuesto = new XRTableRow();
            // The total-with-tax row is added in both cases, but it receives cells only when
            // ImprimirImpuesto is set.
            containing.Rows.Add(rPrecioConImpuesto);

            XRTable container = serviceManejoDeTags.ObtenerContenedor(conceptoDetailFooter);
            container.BeginInit();
            XRTableRow rCD = new XRTableRow();
            container.Rows.Add(rCD);
            rCD.Name = "tbRow" + conceptoDetailFooter.Name;

            // The three amount-in-words rows are created here but attached to the footer table
            // only later, for the currencies actually present.
            XRTable containerPie = serviceManejoDeTags.ObtenerContenedor(bancPiePagina);
            containerPie.BeginInit();
            XRTableRow tbRowFooterTotal = new XRTableRow();
            tbRowFooterTotal.Name = "tbRowTotal" + bancPiePagina.Name;

            XRTableRow tbRowFooterTotalMn = new XRTableRow();
            tbRowFooterTotalMn.Name = "tbRowTotalMn" + bancPiePagina.Name;

            XRTableRow tbRowFooterTotalMe = new XRTableRow();
            tbRowFooterTotalMe.Name = "tbRowTotalMe" + bancPiePagina.Name;

            // Records which amount columns exist, each at most once and in the order they are
            // first met. That order becomes the order of the amount-in-words rows.
            List<string> totales = new List<string>();
            try
            {
                // Every concept control adds exactly one cell to rCD and rPU, and also to
                // rImpuesto and rPrecioConImpuesto when the tax is printed, so all summary rows
                // stay aligned with the detail columns.
                this.reporte.ProcesaTagsEspeciales(conceptoDetailRef, (control, binding) =>
                {
                    int i = binding.DataMember.LastIndexOf('.');
                    string bindProperty = binding.DataMember.Substring(i + 1);
                    // The description column holds the row captions, each amount column binds to
                    // the Concepto field of its currency, and any other column gets an empty cell.
                    if (bindProperty == "Descripcion")
                    {
                        serviceManejoDeTags.CreaCeldaEnRow(rCD, control, "Costo directo", alinea: true);
                        if (opcionesImpresion.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Precio unitario", alinea: true);
                            // The tax caption joins the report's tax name with the project's tax
                            // percentage, formatted with the mask built above.
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, $"{reporte.ImpuestoName} ([Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto{maskPorcentaje}]%) ", alinea: true);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, $"Total", alinea: true);
                        }
                        else
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Precio unitario", alinea: true);
                        }
                    }
                    else if (bindProperty == "Importe")
                    {
                        if (!totales.Contains("total"))
                        {
                            totales.Add("total");
                        }
                        // Passes the detail control's own binding along with the Concepto field
                        // name for the direct-cost value.
                        serviceManejoDeTags.CreaCeldaEnRow(rCD, control, "Concepto.CostoBase", alinea: true, binding: binding);

                        if (opcionesImpresion.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitario", alinea: true, binding: binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, "Concepto.ImporteImpuesto", alinea: true, binding: binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, $"Concepto.ImportePUeImpuesto", alinea: true, binding: binding);
                        }
                        else
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitario", alinea: true, binding: binding);
                        }
                    }
                    else if (bindProperty == "ImporteMn")
                    {
                        if (!totales.Contains("totalMn"))
                        {
                            totales.Add("totalMn");
                        }
                        serviceManejoDeTags.CreaCeldaEnRow(rCD, control, "Concepto.CostoBaseMn", alinea: true, binding: binding);
                        if (opcionesImpresion.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitarioMonedaNacional", alinea: true, binding: binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, "Concepto.ImporteImpuestoMN", alinea: true, binding: binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, $"Concepto.ImportePUeImpuestoMN", alinea: true, binding: binding);
                        }
                        else
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitarioMonedaNacional", alinea: true, binding: binding);
                        }
                    }
                    else if (bindProperty == "ImporteMe")
                    {
                        if (!totales.Contains("totalMe"))
                        {
                            totales.Add("totalMe");
                        }
                        serviceManejoDeTags.CreaCeldaEnRow(rCD, control, "Concepto.CostoBaseMe", alinea: true, binding: binding);
                        if (opcionesImpresion.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitarioMonedaExtranjera", alinea: true, binding: binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control, "Concepto.ImporteImpuestoME", alinea: true, binding: binding);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control, "Concepto.ImportePUeImpuestoME", alinea: true, binding: binding);
                        }
                        else
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control, "Concepto.PrecioUnitarioMonedaExtranjera", alinea: true, binding: binding);
                        }
                    }
                    else
                    {
                        serviceManejoDeTags.CreaCeldaEnRow(rCD, control);
                        if (opcionesImpresion.ImprimirImpuesto)
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control);
                            serviceManejoDeTags.CreaCeldaEnRow(rImpuesto, control);
                            serviceManejoDeTags.CreaCeldaEnRow(rPrecioConImpuesto, control);
                        }
                        else
                        {
                            serviceManejoDeTags.CreaCeldaEnRow(rPU, control);
                        }
                    }

                    // These assignments run for every control, so each words row ends up with the
                    // font of the last control visited.
                    tbRowFooterTotal.Font = control.Font;
                    tbRowFooterTotalMn.Font = control.Font;
                    tbRowFooterTotalMe.Font = control.Font;
                });

                // Words rows appear only when ImporteConLetra is set and at least one amount
                // column was found. For example, a detail with Importe and ImporteMe columns
                // yields two rows, total then totalMe. Each row uses the total-with-tax field when
                // the tax is printed and the plain unit-price field otherwise.
                if (opcionesImpresion.ImporteConLetra && totales.Count > 0)
                {
                    foreach (string tipo in totales)
                    {
                        switch (tipo)
                        {
                            case "total":
                                containerPie.Rows.Add(tbRowFooterTotal);
                                if (opcionesImpresion.ImprimirImpuesto)
                                {
                                    serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotal, "Concepto.ImportePUeImpuesto", true);
                                }
                                else
                                {
                                    serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotal, "Concepto.PrecioUnitario", true);
                                }
                                break;
                            case "totalMn":
                                containerPie.Rows.Add(tbRowFooterTotalMn);
                                if (opcionesImpresion.ImprimirImpuesto)
                                {
                                    serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMn, "Concepto.ImportePUeImpuestoMN", true);
                                }
                                else
                                {
                                    serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMn, "Concepto.PrecioUnitarioMonedaNacional", true);
                                }
                                break;
                            case "totalMe":
                                containerPie.Rows.Add(tbRowFooterTotalMe);
                                if (opcionesImpresion.ImprimirImpuesto)
                                {
                                    serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMe, "Concepto.ImportePUeImpuestoME", true);
                                }
                                else
                                {
                                    serviceManejoDeTags.CrearLetraEnRow(tbRowFooterTotalMe, "Concepto.PrecioUnitarioMonedaExtranjera", true);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    containerPie.AdjustSize();
                    containerPie.EndInit();
                }

                // Sets every control in every band of DetailReport1 to a transparent background,
                // including the summary cells just created.
                foreach (Band item in ((DetailReportBand)SobrecostosDetailRef).Bands)
                {
                    foreach (XRControl control in item.AllControls<XRControl>())
                    {
                        control.BackColor = Color.Transparent;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Closes all three tables even on failure.
                container.AdjustSize();
                container.EndInit();
                containing.AdjustSize();
                containing.EndInit();
                containerPie.AdjustSize();
                // Gives the words table the width of the summary table, so the amount-in-words
                // rows span the same width.
                containerPie.Width = containing.Width;
                containerPie.EndInit();
            }
        }

        /// <summary>
        /// Finds the unit column by a FieldName containing "Unidad" and the quantity column by a
        /// FieldName containing fieldCantidad. The unit-price and total columns need an exact
        /// FieldName match, and a null or empty field name skips its lookup. It then sets fonts and
        /// masks and shows or hides the title cells of the parent-resource tables.
        /// </summary>
        public void ProcesarConceptosSegunPresentacion(ControlPresentation presentacionHP, string fieldCantidad, string fieldPU, string fieldTotal)
        {
            ColumnPresentation column = presentacionHP.Columns.FirstOrDefault(col => col.FieldName.Contains("Unidad"));
            ColumnPresentation columnCantidad = string.IsNullOrEmpty(fieldCantidad) ? null : presentacionHP.Columns.FirstOrDefault(col => col.FieldName.Contains(fieldCantidad));
            ColumnPresentation columnPU = string.IsNullOrEmpty(fieldPU) ? null : presentacionHP.Columns.FirstOrDefault(col => col.FieldName == fieldPU);
            ColumnPresentation columnTotal = string.IsNullOrEmpty(fieldTotal) ? null : presentacionHP.Columns.FirstOrDefault(col => col.FieldName == fieldTotal);
            XRTable table = this.reporte.FindControl("xrTableRecursoPadre", true) as XRTable;
            table.BeginInit();

            XRTable tableVals = this.reporte.FindControl("xrTableValoresRecursoPadre", true) as XRTable;
            tableVals.BeginInit();
            try
            {
                // The first presentation column supplies the font applied to every control in both
                // tables.
                var columninicial = presentacionHP.Columns.FirstOrDefault();
                if (tableVals != null)
                {
                    foreach (XRControl item in tableVals.AllControls<XRControl>())
                    {
                        item.Font = columninicial.Font;
                    }
                }
                if (table != null)
                {
                    foreach (XRControl item in table.AllControls<XRControl>())
                    {
                        item.Font = columninicial.Font;
                    }

                    if (columnCantidad != null)
                    {
                        // A mask that already contains "{" is used as is; otherwise it is wrapped.
                        // For example, "n2" becomes "{0:n2}", while "{0:c}" stays unchanged.
                        var mask = columnCantidad.DisplayMask.IndexOf("{", StringComparison.InvariantCultureIgnoreCase) > -1 ? columnCantidad.DisplayMask : "{0:" + columnCantidad.DisplayMask + "}";
                        this.FormatControl("cellCantidad", 0, mask);
                    }
                    if (columnPU != null)
                    {
                        var mask = columnPU.DisplayMask.IndexOf("{", StringComparison.InvariantCultureIgnoreCase) > -1 ? columnPU.DisplayMask : "{0:" + columnPU.DisplayMask + "}";

                        this.FormatControl("cellPrecioUnitario", 0, mask);
                    }
                    if (columnTotal != null)
                    {
                        var mask = columnTotal.DisplayMask.IndexOf("{", StringComparison.InvariantCultureIgnoreCase) > -1 ? columnTotal.DisplayMask : "{0:" + columnTotal.DisplayMask + "}";
                        this.FormatControl("cellTotal", 0, mask);
                    }


                    // A title row is hidden when its column is missing, not printable or not
                    // visible; otherwise the caption is shown with a trailing colon. The total
                    // caption is the one shown without a colon.
                    if (column == null || !column.IsPrintable || !column.Visible)
                    {
                        this.OcultaControl($"cellTitUnidad");
                    }
                    else
                    {
                        this.SetTextControl($"cellTitUnidad", $"{column.HeaderCaption}:");
                    }
                    if (columnCantidad == null || !columnCantidad.IsPrintable || !columnCantidad.Visible)
                    {
                        this.OcultaControl($"cellTitCantidad");
                    }
                    else
                    {
                        this.SetTextControl($"cellTitCantidad", $"{columnCantidad.HeaderCaption}:");
                    }
                    if (columnPU == null || !columnPU.IsPrintable || !columnPU.Visible)
                    {
                        this.OcultaControl($"cellTitPrecioUnitario");
                    }
                    else
                    {
                        this.SetTextControl($"cellTitPrecioUnitario", $"{columnPU.HeaderCaption}:");
                    }
                    if (columnTotal == null || !columnTotal.IsPrintable || !columnTotal.Visible)
                    {
                        this.OcultaControl($"cellTitTotal");
                    }
                    else
                    {
                        this.SetTextControl($"cellTitTotal", $"{columnTotal.HeaderCaption}");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                tableVals.AdjustSize();
                tableVals.EndInit();

                table.AdjustSize();
                table.EndInit();
            }
        }

        /// <summary>
        /// Searches the report recursively by name and does nothing when no control matches.
        /// </summary>
        private void SetTextControl(string name, string etiqueta)
        {
            XRControl control = this.reporte.FindControl(name, true);
            if (control != null)
            {
                control.Text = etiqueta;
            }
        }

        /// <summary>
        /// Hides the table row that holds the control, not just the cell, so the whole label row
        /// disappears. A parent that is not an XRTableRow makes the cast throw.
        /// </summary>
        private void OcultaControl(string name)
        {
            XRControl control = this.reporte.FindControl(name, true);
            if (control != null && control.Parent != null)
            {
                ((XRTableRow)control.Parent).Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds only the first data binding with the same property, source and member, adding
        /// the format string. It does nothing when the control is missing, the mask is empty or
        /// there are no bindings.
        /// </summary>
        private void FormatControl(string name, int width, string mask)
        {
            XRControl control = this.reporte.FindControl(name, true);
            if (control != null && !string.IsNullOrEmpty(mask))
            {
                var dataBinds = control.DataBindings;
                if (dataBinds != null && dataBinds.Count > 0)
                {
                    var binding = dataBinds[0];

                    // Removing the binding before adding it again leaves a single binding for that
                    // property.
                    control.DataBindings.Remove(binding);

                    control.DataBindings.Add(binding.PropertyName, binding.DataSource, binding.DataMember, mask);
                }
            }
        }

        /// <summary>
        /// Checks the top-level bands in order and, for each DetailReportBand, its direct child
        /// bands, returning the first band whose name matches. Bands nested any deeper are not
        /// searched, and null is returned when there is no match.
        /// </summary>
        public Band GetBandByName(string name)
        {
            foreach (Band item in reporte.Bands)
            {
                if (item.Name == name)
                {
                    return item;
                }
                if (item is DetailReportBand)
                {
                    foreach (Band item2 in ((DetailReportBand)item).Bands)
                    {
                        if (item2.Name == name)
                        {
                            return item2;
                        }
                    }
                }
            }
            return null;
        }
    }
}
