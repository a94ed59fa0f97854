/*
 * Adds rows to an estimate report at run time: cells for each group header and footer, optional
 * per-page and running totals, and a report footer with amount, tax, amount-with-tax and
 * amount-in-words lines. ProcesaBindingDeEstimaciones is the entry point: it first builds the
 * report footer when tax or words are requested, then walks the bound controls of the page header
 * so each generated cell lines up with a header column, and finally adds page totals. Each table
 * is wrapped in BeginInit and EndInit, with AdjustSize, inside finally blocks, so layout is closed
 * even if cell creation throws. Summary events on footer cells rewrite the displayed text from the
 * summed value using the project's tax percentage.
 */
using DevExpress.XtraReports.UI;
using Jalrerex.Commons.Services.Utility;
using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Commons.CommonFunctions;
using Jalrerex.Windows.ProjectSession;
using Opus.Planet.AdministradorReportes.Reportes;
using System;
using System.Linq;

namespace Opus.Planet.AdministradorReportes.Services
{
    class ServicioReportesSistemaEstimacion
    {
        /// <summary>
        /// The report whose bands are extended; the constructor rejects null, so every method can
        /// use it without a check.
        /// </summary>
        Opus.Planet.AdministradorReportes.Reportes.ReporteEstimacionBase reporte;
        /// <summary>
        /// Option flags captured at construction; each one decides whether a row or a kind of cell
        /// is generated by the methods below.
        /// </summary>
        bool importeTotalConLetra;
        bool conImpuesto;
        bool totalizarAgrupadores;
        bool importeAgrupadoresConLetra;
        bool totalesPorHoja;
        bool saltarHojaPorAgrupador; 
        bool yaCreoDescripcionTotales;
        int posicionY;
        /// <summary>
        /// Only the report is checked: a null report throws ArgumentNullException before any field
        /// is set, while the flags may take any combination.
        /// </summary>
        internal ServicioReportesSistemaEstimacion(Reportes.ReporteEstimacionBase reporte, 
                                                   bool importeTotalConLetra, 
                                                   bool conImpuesto,
                                                   bool totalizarAgrupadores,
                                                   bool importeAgrupadoresConLetra,                                                  
                                                   bool totalesPorHoja,
                                                   bool saltarHojaPorAgrupador)
        {
            if (reporte == null) { throw new ArgumentNullException("reporte"); }            
            
            this.reporte = reporte;
            this.importeTotalConLetra = importeTotalConLetra;
            this.conImpuesto = conImpuesto;
            this.totalizarAgrupadores = totalizarAgrupadores;
            this.importeAgrupadoresConLetra = importeAgrupadoresConLetra;
            this.totalesPorHoja = totalesPorHoja;
            this.saltarHojaPorAgrupador = saltarHojaPorAgrupador;            
        }

        internal void ProcesaBindingDeEstimaciones()
        {   
            // The report footer is built first and is skipped entirely when neither tax nor amount
            // in words is wanted.
            if (conImpuesto || importeTotalConLetra)
                this.ProcesarReportFooter();

            ServicioManejoDeTags<ReporteModulo1Base> service =
               new ServicioManejoDeTags<ReporteModulo1Base>(reporte);

            // The group header and footer bands each get one new row named after the band, and
            // every page-header control adds exactly one cell to each row, so the group columns
            // stay aligned with the header columns.
            Band groupHeaderBand = ((XtraReportBase)reporte).Bands.GetBandByType(typeof(GroupHeaderBand));
            Band groupFooterBand = ((XtraReportBase)reporte).Bands.GetBandByType(typeof(GroupFooterBand));
            XRTable tableOfHeader = service.ObtenerContenedor(groupHeaderBand);
            tableOfHeader.BeginInit();
            XRTableRow tbRowGroupHeader = new XRTableRow();
            tableOfHeader.Rows.Add(tbRowGroupHeader);
            tbRowGroupHeader.Name = "tbRow" + groupHeaderBand.Name;

            XRTable tableOfFooter = service.ObtenerContenedor(groupFooterBand);
            tableOfFooter.BeginInit();
            XRTableRow tbRowGroupFooter = new XRTableRow();
            tableOfFooter.Rows.Add(tbRowGroupFooter);
            tbRowGroupFooter.Name = "tbRow" + groupFooterBand.Name;

            try
            {
                reporte.ProcesaTagsEspeciales(
                   reporte.Bands[BandKind.PageHeader],
                   (control, binding) =>
                   {
                       // The property name is the text after the last dot of the data member; with
                       // no dot, LastIndexOf gives -1 and the whole string is used. Example:
                       // 'REstimacion.ImporteEstimacion' gives 'ImporteEstimacion'.
                       int p = binding.DataMember.LastIndexOf('.');
                       string bindProperty = binding.DataMember.Substring(p + 1);
                       if (bindProperty == "ClaveDeConcepto" || bindProperty == "ClaveDeMatriz")
                       {
                           // Key columns show the group key in the header and stay blank in the
                           // footer.
                           service.CreaTableCellEnRow(control, "[REstimacion.Agrupador.ClaveDeConcepto]", tbRowGroupHeader, control.Name + "Group");
                           service.CreaTableCellEnRow(control, "", tbRowGroupFooter, control.Name + "Footer");
                       }
                       else if (bindProperty == "DescripcionDeConcepto")
                       {
                           service.CreaTableCellEnRow(control, "[REstimacion.Agrupador.DescripcionDeConcepto]", tbRowGroupHeader, control.Name + "Group");
                           // The footer caption 'IMPORTE DE' plus the group description appears
                           // only when group totals are on; otherwise the cell is blank.
                           if (totalizarAgrupadores)
                               service.CreaTableCellEnRow(control, "IMPORTE DE [REstimacion.Agrupador.DescripcionDeConcepto]", tbRowGroupFooter, control.Name + "Footer");
                           else
                               service.CreaTableCellEnRow(control, "", tbRowGroupFooter, control.Name + "Footer");                            
                       }
                       else if (bindProperty.Contains("Importe") && totalizarAgrupadores) 
                       {
                           // Reached for any property containing 'Importe' when group totals are
                           // on: the header cell is blank and the footer cell sums the same
                           // binding. With totals off, amount columns fall through to the blank
                           // branch.
                           service.CreaTableCellEnRow(control, "", tbRowGroupHeader, control.Name + "Group");
                           service.CreaTotalEnRow(tbRowGroupFooter, control, binding, control.Name + "Footer");                             
                       }
                       else
                       {
                           service.CreaTableCellEnRow(control, "", tbRowGroupHeader, control.Name + "Group");
                           service.CreaTableCellEnRow(control, "", tbRowGroupFooter, control.Name + "Footer");   
                       }

                       // Runs apart from the branches above: the amount in words goes into the
                       // group footer band whenever the full data member contains
                       // 'REstimacion.ImporteEstimacion', which also matches longer names that
                       // start with it.
                       if (importeAgrupadoresConLetra && binding.DataMember.Contains("REstimacion.ImporteEstimacion"))
                           service.CreaLetraTotalizableAgrupador(binding, groupFooterBand, true);                      
                   });

               // Page totals are built from the detail row, after the group rows are done.
               if(totalesPorHoja)
                    CreaEtiquetasTotalesPorHoja();
               
            }
            catch (Exception)
            {
                
                throw;
            }
            finally
            {
                // Runs even when the callback throws, so both tables leave init mode; AdjustSize
                // resizes them to fit the added cells.
                tableOfHeader.AdjustSize();
                tableOfHeader.EndInit();

                tableOfFooter.AdjustSize();
                tableOfFooter.EndInit();               
            }
        }

        /// <summary>
        /// Adds two rows to the page footer table, one for the amount on the current page and one
        /// for the amount accumulated up to it, with one cell per control of the first detail row
        /// so the columns match the detail layout.
        /// </summary>
        private void CreaEtiquetasTotalesPorHoja()
        {
            ServicioManejoDeTags<ReporteModulo1Base> service =
                new ServicioManejoDeTags<ReporteModulo1Base>(reporte);

            XRTable tableOfFooter = service.servicioTraduccion.GetTableOfPageFooter();
            tableOfFooter.BeginInit();
            try
            {
                XRTableRow tbRowTotal = new XRTableRow();
                tableOfFooter.Controls.Add(tbRowTotal);

                XRTableRow tbRowAcumulado = new XRTableRow();
                tableOfFooter.Controls.Add(tbRowAcumulado);

                // Only the first row of the detail table is scanned; it must exist, or Rows[0]
                // throws.
                XRTableRow tDet = service.servicioTraduccion.GetTableDetail().Rows[0];
                reporte.ProcesaTagsEspeciales(
                   tDet,
                   (control, binding) =>
                   {
                       int p = binding.DataMember.LastIndexOf('.');
                       string bindProperty = binding.DataMember.Substring(p + 1);
                       if (bindProperty == "DescripcionDeConcepto")
                       {
                           service.CreaCeldaEnRow(tbRowTotal, control, "Importe en esta página");
                           service.CreaCeldaEnRow(tbRowAcumulado, control, "Importe acumulado hasta esta página");
                       }else if (binding.DataMember.Contains("Importe"))
                       {
                           // This test uses the full data member, not only the trailing property.
                           // The two rows use the summary codes 'SUMA' and 'ASUMA', paired with
                           // the captions for the page amount and the accumulated amount.
                           service.CreaTotalEnRow(tbRowTotal, control, binding, string.Empty, "SUMA");
                           service.CreaTotalEnRow(tbRowAcumulado, control, binding, string.Empty, "ASUMA");
                       }
                       else
                       {
                           service.CreaCeldaEnRow(tbRowTotal, control, "");
                           service.CreaCeldaEnRow(tbRowAcumulado, control, "");
                       }
                   });
            }
            finally
            {
                tableOfFooter.AdjustSize();
                tableOfFooter.EndInit();
            }
        }

        /// <summary>
        /// Builds the report footer table. The amount row is always added, while the tax and
        /// amount-with-tax rows are created up front but added and filled only with conImpuesto,
        /// and the words row only with importeTotalConLetra.
        /// </summary>
        private void ProcesarReportFooter()
        {
            ServicioManejoDeTags<ReporteModulo1Base> service =
                new ServicioManejoDeTags<ReporteModulo1Base>(reporte);

            Band footerBand = ((XtraReportBase)reporte).Bands[BandKind.ReportFooter];
            XRTable tableOfFooter = service.ObtenerContenedor(footerBand);
            tableOfFooter.BeginInit();

            try
            {
                XRTableRow rowImporte = new XRTableRow();
                tableOfFooter.Rows.Add(rowImporte);

                XRTableRow rowImpuesto = new XRTableRow();
                XRTableRow rowImporteEstimacionConImpuesto = new XRTableRow();
                XRTableRow rImporteLetra = new XRTableRow();

                if (conImpuesto)
                {
                    tableOfFooter.Rows.Add(rowImpuesto);
                    tableOfFooter.Rows.Add(rowImporteEstimacionConImpuesto);
                }
                if (importeTotalConLetra)
                    tableOfFooter.Rows.Add(rImporteLetra);

               
                reporte.ProcesaTagsEspeciales(
                    reporte.Bands[BandKind.PageHeader],
                    (control, binding) =>
                    {
                        int p = binding.DataMember.LastIndexOf('.');
                        string bindProperty = binding.DataMember.Substring(p + 1);
                        if (bindProperty == "DescripcionDeConcepto")
                        {
                            service.CreaCeldaEnRow(rowImporte, control, "Importe de la estimación:");                            
                            
                            if (conImpuesto)
                            {
                                // The tax name is read from column ProyectoNombreImpuesto of the
                                // first row of the Obra table; an empty table makes Rows[0] throw.
                                string nombreDelImpuesto = reporte.DatosReporte.Obra.Rows[0].Table.Rows[0]["ProyectoNombreImpuesto"].ToString();
                                service.CreaCeldaEnRow(rowImpuesto, control, nombreDelImpuesto);
                                service.CreaCeldaEnRow(rowImporteEstimacionConImpuesto, control, "Importe de la estimación con " + nombreDelImpuesto);
                            }
                        }
                        else if (bindProperty.Contains("Importe"))
                        {
                            // Every amount column gets a plain sum. With tax on, two more sums of
                            // the same binding are added, and the handlers attached to them
                            // rewrite the text into the tax alone and the amount plus tax.
                            service.CreaTotalEnRow(rowImporte, control, binding,null, "SUMA");
                            if (conImpuesto)
                            {
                                var er = service.CreaTotalEnRow(rowImpuesto, control, binding, null, "SUMA");
                                er.SummaryCalculated += new TextFormatEventHandler(cellImporteImpuesto_SummaryCalculated);

                                er = service.CreaTotalEnRow(rowImporteEstimacionConImpuesto, control, binding, null, "SUMA");
                                er.SummaryCalculated += new TextFormatEventHandler(cellImporteTotal_SummaryCalculated);
                            }

                            // Only the ImporteEstimacion column carries the amount in words,
                            // centred, in its own row.
                            if (bindProperty == "ImporteEstimacion" && importeTotalConLetra)
                            {
                                var celdaLetra = service.CreaTotalEnRow(rImporteLetra, control, binding,null, "SUMA");
                                celdaLetra.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
                                celdaLetra.SummaryCalculated += new TextFormatEventHandler(cellImporteTotalLetra_SummaryCalculated);
                            }
                        }
                        else
                        {
                            service.CreaCeldaEnRow(rowImporte, control, "");
                            if (conImpuesto)
                            {
                                service.CreaCeldaEnRow(rowImpuesto, control, "");
                                service.CreaCeldaEnRow(rowImporteEstimacionConImpuesto, control, "");
                            }
                        }
                    });
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Closes init mode and resizes the footer table whether or not the callback threw.
                tableOfFooter.AdjustSize();
                tableOfFooter.EndInit();
            }
        }

        /// <summary>
        /// Replaces the summed estimate with its amount in words wrapped in '(* ' and ' *)', using
        /// the name and abbreviation of the base currency and the cost-calculation setting. With
        /// tax on, tax is added first, so the words match the amount with tax.
        /// </summary>
        void cellImporteTotalLetra_SummaryCalculated(object sender, TextFormatEventArgs e)
        {
            if (!conImpuesto)
            {
                e.Text = "(* " +
                    NumeroALetraFunction.NumeroLetra(e.Value.ToString(),
                                reporte.DatosReporte.Proyecto.ConfiguracionDeMoneda.MonedaBase.Nombre,
                                reporte.DatosReporte.Proyecto.ConfiguracionDeMoneda.MonedaBase.Abreviacion,
                                (int)reporte.DatosReporte.Proyecto.ConfiguracionDeCalculos.Costos, false, true) +
                            " *)";
            }
            else
            {
                // The rate comes from column ProyectoImpuesto of the Obra table and is unboxed
                // straight to decimal, so the column must hold a decimal. Example: a sum of 1000
                // at 16 gives 1000*16/100+1000 = 1160.
                decimal importeConImpuesto = Convert.ToDecimal(e.Value) * (decimal)reporte.DatosReporte.Obra.Rows[0].Table.Rows[0]["ProyectoImpuesto"] / 100 + Convert.ToDecimal(e.Value);

                e.Text = "(* " +
                    NumeroALetraFunction.NumeroLetra(importeConImpuesto.ToString(),
                                reporte.DatosReporte.Proyecto.ConfiguracionDeMoneda.MonedaBase.Nombre,
                                reporte.DatosReporte.Proyecto.ConfiguracionDeMoneda.MonedaBase.Abreviacion,
                                (int)reporte.DatosReporte.Proyecto.ConfiguracionDeCalculos.Costos, false, true) +
                            " *)";
            }
        }

        /// <summary>
        /// Shows the amount plus tax, using PorcentajeImpuesto from the calculation settings and
        /// formatted with the cell's own format string. Example: 2500 at 16 gives 2500*16/100+2500
        /// = 2900.
        /// </summary>
        void cellImporteTotal_SummaryCalculated(object sender, TextFormatEventArgs e)
        {
            decimal importeConImpuesto = Convert.ToDecimal(e.Value) * reporte.DatosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100 + Convert.ToDecimal(e.Value);

            e.Text = string.Format(e.Format,importeConImpuesto);                               
        }

        /// <summary>
        /// Shows only the tax portion: the rate is first divided by 100 into P, then multiplied by
        /// the summed value, and the cell's format string is applied.
        /// </summary>
        void cellImporteImpuesto_SummaryCalculated(object sender, TextFormatEventArgs e)
        {
            decimal P = reporte.DatosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100;

            decimal impuesto = Convert.ToDecimal(e.Value) * P;

            e.Text = string.Format(e.Format, impuesto);                    
        }
    }
}
