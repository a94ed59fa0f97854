/*
 * Turns a view presentation object into a DevExpress XtraReport. It builds the page header, detail
 * and footer bands, then creates one header cell and one data cell per visible column. The column
 * cells are found by reflection over the view's ColumnPresentation properties and ordered by
 * column index. ConvierteVistaAReporte runs the steps in a fixed order: rebuild bands, add columns
 * (which may widen the page), resize header and footer panels, copy the detail and report-footer
 * tables into the page bands, then remove panels that follow empty tables. The steps share state
 * through the XtraReport, the base class's band properties and the EquivalenciasFieldName
 * dictionary, and find each other's controls by fixed names such as "tbDetail", "tbReportFooter"
 * and "pbEncPanelHeaders".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Presentation;
using System.Reflection;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Presentation.Reporting;
using DevExpress.XtraPrinting;
using DevExpress.Data.Filtering;
using System.Drawing;
using System.Drawing.Printing;

namespace Jalrerex.Commons.Services.VisualReporting
{
    public class ServicioTraduccionVistaAReporte : ServicioTraduccionBaseAReporte
    {
        /// <summary>
        /// Source view for the conversion; when null, ConvierteVistaAReporte and
        /// CreateHeaderAndFooter return without doing anything, and its printer-preference value
        /// drives paper, title, criteria and date labels.
        /// </summary>
        public ControlPresentation ViewPresentation { get; private set; }

        public PrinterPreferences PrinterPreferences { get; private set; }

        public ReportTarget ReportTarget { get; private set; }

        /// <summary>
        /// Reads the live report width, so callers after CreateColumnsFromPresentation see any
        /// widening done there.
        /// </summary>
        private int PageWidth
        {
            get
            {
                return XtraReport.PageWidth;
            }
        }

        /// <summary>
        /// The order matters: CreateHeaderAndFooter replaces all five bands, so it must precede
        /// column creation; columns may widen the page before ReviewHeadersAndFooterSizes stretches
        /// panels to that width; the replicas copy the finished detail and footer tables;
        /// empty-table cleanup runs last over every band.
        /// </summary>
        internal void ConvierteVistaAReporte()
        {
            if (ViewPresentation == null)
                return;

            AsignaPropiedadesReporte();
            CreateHeaderAndFooter();
            CreateColumnsFromPresentation();
            ReviewHeadersAndFooterSizes();
            ReplicarEncabezado();
            ReplicarPie();

            PostProcessReporte();

            RevisaSiTablasContenedorasEstanVacias(XtraReport);
        }

        private void ReplicarEncabezado()
        {
            // Both replication steps are controlled by this one flag, so turning it off skips
            // header and footer copies together.
            if (!ReplicarEncabezadoSegunPreferencias)
                return;

            // Captures the header height before the loop so it can be subtracted from the copy's Y
            // further down.
            float topIncreasing = 0;
            if (XtraReport.PageHeaderBand != null)
            {
                topIncreasing = XtraReport.PageHeaderBand.Height;
            }

            // Only detail bands are searched, and only a table named "tbDetail" (as created by
            // CreateDetailTable) is copied; every match gets its own copy.
            foreach (DevExpress.XtraReports.UI.Band bnd in XtraReport.Bands)
            {
                if (!(bnd is DevExpress.XtraReports.UI.DetailBand))
                    continue;
                foreach (XRControl c in bnd.Controls)
                {
                    if (c is XRTable && (c as XRTable).Name == "tbDetail")
                    {
                        XRTable tabla = c as XRTable;

                        // Creo tabla duplicada;
                        XRTable detailTable = new XRTable();
                        detailTable.Name = "tbDetailCopy";
                        detailTable.BackColor = tabla.BackColor;
                        detailTable.Padding = tabla.Padding;
                        detailTable.Width = tabla.Width;
                        // The copy starts at the same coordinates as the original detail table,
                        // e.g. (10, 10).
                        detailTable.LocationF = new PointF(tabla.LocationF.X, tabla.LocationF.Y);

                        // Copiamos las propiedades de una tabla a la otra
                        for (int index = 0; index < tabla.Rows.Count; index++)
                        {
                            XRTableRow row = new XRTableRow();
                            row.BackColor = tabla.Rows[index].BackColor;
                            detailTable.Rows.Add(row);
                            foreach (XRTableCell cell in tabla.Rows[index].Cells)
                            {
                                XRTableCell cellToReplicate = new XRTableCell();
                                cellToReplicate.Text = cell.Text;
                                cellToReplicate.Width = cell.Width;
                                cellToReplicate.BackColor = cell.BackColor;
                                cellToReplicate.Borders = cell.Borders;
                                cellToReplicate.Visible = cell.Visible;
                                cellToReplicate.Font = cell.Font;
                                cellToReplicate.TextAlignment = cell.TextAlignment;
                                cellToReplicate.Padding = cell.Padding;
                                // Copies the cell's expression bindings onto the replica so it
                                // shows the same data as the original cell.
                                cellToReplicate.ExpressionBindings.AddRange(cell.ExpressionBindings.ToArray());
                                row.Cells.Add(cellToReplicate);
                            }
                        }

                        tabla.Name = "tbDetail";
                        detailTable.Name = "tbDetailCopy";

                        // If the copy's bottom edge would pass the page footer's top, the footer
                        // is pushed down to that bottom plus PADDING_DETAIL_FOOTER; e.g. copy at Y
                        // 10 with height 25 and footer at 20 moves the footer to 35 plus the
                        // padding.
                        if (XtraReport.PageFooterBand != null
                            && detailTable.HeightF + detailTable.LocationF.Y > XtraReport.PageFooterBand.LocationF.Y)
                        {
                            XtraReport.PageFooterBand.LocationF = new PointF
                                (
                                    XtraReport.PageFooterBand.LocationF.X,
                                    detailTable.HeightF + detailTable.LocationF.Y + PADDING_DETAIL_FOOTER
                                );
                        }

                        // With a header of height 158 and a copy at Y 10, this step gives 168 and
                        // the next subtraction of topIncreasing (also 158) brings it back to 10;
                        // with no header both amounts are 0.
                        if (XtraReport.PageHeaderBand != null)
                        {
                            detailTable.LocationF = new PointF(detailTable.LocationF.X,
                                detailTable.LocationF.Y + XtraReport.PageHeaderBand.Height);
                        }

                        detailTable.LocationF = new PointF(detailTable.LocationF.X, detailTable.LocationF.Y - topIncreasing);

                        // Placed in the page header band so the copied row prints at the top of
                        // every page.
                        this.XtraReport.PageHeaderBand.Controls.Add(detailTable);
                    }
                }
            }
        }

        private void ReplicarPie()
        {
            if (!ReplicarEncabezadoSegunPreferencias)
                return;

            // Needs both footer bands, because the source table lives in the report footer and the
            // copy is placed in the page footer.
            if (this.XtraReport.ReportFooterBand == null || this.XtraReport.PageFooterBand == null)
                return;

            foreach (DevExpress.XtraReports.UI.Band bnd in XtraReport.Bands)
            {
                if (!(bnd is DevExpress.XtraReports.UI.ReportFooterBand))
                    continue;
                foreach (XRControl c in bnd.Controls)
                {
                    // Looks only for the table named "tbReportFooter", the name CreateReportFooter
                    // gives its table.
                    if (c is XRTable && (c as XRTable).Name == "tbReportFooter")
                    {
                        XRTable tabla = c as XRTable;

                        // Creo tabla duplicada;
                        XRTable footerTable = new XRTable();
                        footerTable.Name = "tbReportFooterCopy";
                        footerTable.BackColor = tabla.BackColor;
                        footerTable.Padding = tabla.Padding;
                        footerTable.Width = tabla.Width;
                        // Anchors the copy at X 15 and just above the page footer's top edge; e.g.
                        // footer Y 100 and source height 25 give Y 74.
                        footerTable.LocationF = new PointF(15, XtraReport.PageFooterBand.LocationF.Y - tabla.Height - 1);

                        // Copiamos las propiedades de una tabla a la otra
                        for (int index = 0; index < tabla.Rows.Count; index++)
                        {
                            XRTableRow row = new XRTableRow();
                            row.BackColor = tabla.Rows[index].BackColor;
                            footerTable.Rows.Add(row);
                            foreach (XRTableCell cell in tabla.Rows[index].Cells)
                            {
                                XRTableCell cellToReplicate = new XRTableCell();
                                cellToReplicate.Text = cell.Text;
                                cellToReplicate.Width = cell.Width;
                                cellToReplicate.BackColor = cell.BackColor;
                                cellToReplicate.Borders = cell.Borders;
                                cellToReplicate.Visible = cell.Visible;
                                cellToReplicate.Font = cell.Font;
                                cellToReplicate.TextAlignment = cell.TextAlignment;
                                cellToReplicate.Padding = cell.Padding;
                                cellToReplicate.ExpressionBindings.AddRange(cell.ExpressionBindings.ToArray());
                                row.Cells.Add(cellToReplicate);
                            }
                        }

                        tabla.Name = "tbReportFooter";
                        footerTable.Name = "tbReportFooterCopy";
                        // Added to the page footer so the report-footer contents also show on
                        // every page.
                        XtraReport.PageFooterBand.Controls.Add(footerTable);
                    }
                }
            }
        }

        // Este método revisa si las tablas del footer de reporte se quedaron vacias despues de quitar/borrar sus celdas
        // Esto hacemos para que no nos genere espacios en blanco en el reporte
        private void RevisaSiTablasContenedorasEstanVacias(XtraReportBase reporte)
        {
            foreach (Band band in reporte.Bands)
            {
                ProcesaBandBorradoTablasVacias(band);
            }
        }

        private void ProcesaBandBorradoTablasVacias(Band band)
        {
            // Iterates a snapshot taken with ToList so removing panels from band.Controls during
            // the loop does not break enumeration.
            foreach (XRControl podaraBorrar in band.Controls.OfType<XRControl>().ToList())
            {
                // A band with zero or one control has no table-then-panel pair to check.
                if (band.Controls.Count <= 1)
                    continue;
                // Controls already removed in this loop have no index here; the check below only
                // uses pos for tables, and only panels are removed.
                int pos = band.Controls.IndexOf(podaraBorrar);
                // The last control has no following control that could be its panel.
                if (pos == band.Controls.Count - 1)
                    break;
                if (podaraBorrar is XRTable)
                {
                    XRTable tablaPodaraBorrar = podaraBorrar as XRTable;
                    // Puede ser que fue quitada del metodo anterior
                    if (tablaPodaraBorrar.Rows.Count == 0 && tablaPodaraBorrar.Controls.Count == 0)
                    {
                        // Relies on band order: the panel to drop is the control right after the
                        // empty table; any other control in that slot is left alone.
                        XRControl tablaPodaraBorrarPanel = band.Controls[pos + 1];

                        if (tablaPodaraBorrarPanel is XRPanel)
                            band.Controls.Remove(tablaPodaraBorrarPanel);
                    }

                }
            }
        }

        /// <summary>
        /// Removes, in one pass, tables without rows and any container whose direct children
        /// include a table without rows; tables with rows and nested bands are kept.
        /// </summary>
        private void BorraContenedorEnBandSiEstaVacia(Band band)
        {
            int pad = 0;    // Se va a incrementar cada vez que eliminemos un panel para mover hacia arriba
            // pad counts removals so i - pad always points at the next unchecked control after the
            // list shifts; e.g. [A, emptyTable, C]: at i 1 the table is removed and pad becomes 1,
            // so i 2 reads index 1, which is C.
            for (int i = 0; i - pad < band.Controls.Count; i++)
            {
                if ((band.Controls[i - pad] is XRTable && (band.Controls[i - pad] as XRTable).Rows.Count != 0))
                {
                    continue;
                }
                if (band.Controls[i - pad] is XRTable && (band.Controls[i - pad] as XRTable).Rows.Count == 0)
                {
                    band.Controls.RemoveAt(i - pad);
                    pad += 1;
                    continue;
                }
                if ((band.Controls[i - pad] is Band) == true)
                    continue;
                // Only the container's direct children are checked; the first empty table found
                // removes the whole container and ends the inner loop.
                foreach (XRControl podaraBorrar in (band.Controls[i - pad] as XRControl).Controls)
                {
                    if (podaraBorrar is XRTable)
                    {
                        // Nos deshacemos del panel que contenía la tabla sin filas
                        if ((podaraBorrar as XRTable).Rows.Count == 0)
                        {
                            band.Controls.RemoveAt(i - pad);
                            pad += 1;
                            break;
                        }

                    }
                }
            }
        }

        private void CreateColumnsFromPresentation()
        {
            // Uses the base class's header and detail bands and the current field-name map; does
            // nothing without a view.
            if (ViewPresentation != null)
                CreateColumnsFromPresentation(ViewPresentation, EquivalenciasFieldName, PageHeaderBand, DetailBand);
        }

        public void CreateColumnsFromPresentation(ControlPresentation presentation,
Dictionary<string, string> equivalenciasFieldName, Band encabezado, Band detalle)
        {
            // Replaces the shared map, so later lookups in the reference-column branch read the
            // dictionary passed here.
            EquivalenciasFieldName = equivalenciasFieldName;

            // Creamos un xrtable
            XRTable detailTable = CreateDetailTable(detalle);

            // Creamos la tabla que contiene los encabezados de columna
            XRPanel panelEncabezados = CreaPanelHeaderOrFooter(encabezado, "pbEncPanelHeaders", encabezado.HeightF, null);
            // The header panel sits at the band's current height, just below the title labels, and
            // the header table starts at X 10 to line up with the detail table, which also starts
            // at X 10.
            XRTable headerTable = new XRTable();
            headerTable.LocationF = new PointF(10, 0);
            headerTable.SizeF = new SizeF(panelEncabezados.WidthF, panelEncabezados.HeightF);
            headerTable.Rows.Add(new XRTableRow());
            panelEncabezados.Controls.Add(headerTable);
            // The band grows to the panel's bottom; e.g. a 158 band with a 20-high panel at Y 158
            // becomes 178.
            encabezado.HeightF = panelEncabezados.LocationF.Y + panelEncabezados.HeightF;
            XRTableRow headerRow = headerTable.Rows[0];

            // Iteramos sobre las columnas de la vista y agregamos una columna
            PropertyInfo[] props = presentation.GetType().GetProperties();
            float widthPlus = 0;
            // Only properties declared exactly as ColumnPresentation are used; columns without a
            // visible flag count as visible, and those without an index sort as 0.
            IEnumerable<PropertyInfo> columnPresentations = props
                .Where(prop => prop.PropertyType == typeof(ColumnPresentation))
                .Where(col => ((ColumnPresentation)(col.GetValue(presentation, null)))
                    .GetValue(CollectionPresentation.CPropNameVisible,
                    typeof(bool), true) == true)
                .OrderBy(campo => ((ColumnPresentation)campo.GetValue(presentation, null))
                .GetValue(CollectionPresentation.CPropNameColumnIndex,
                    typeof(int), 0));

            // Validamos que la columna sea visible
            // De lo contrario no se procesa
            foreach (PropertyInfo col in columnPresentations)
            {
                ColumnPresentation columnPresentation = (ColumnPresentation)col.GetValue(presentation, null);
                // Width is the measured column width times 10; e.g. a measured width of 12 gives a
                // 120-wide header and data cell, and all such widths add up to widthPlus.
                float widthControl = Convert.ToSingle((new MedicionAltoAnchoPresentacion(columnPresentation)).Ancho.Ancho) * 10;
                widthPlus += widthControl;
                // Matches only objects whose runtime type is exactly ColumnPresentation;
                // subclasses go through the ControlType checks below.
                if (columnPresentation.GetType() == typeof(ColumnPresentation))
                {
                    CreateColumnHeader(columnPresentation, headerRow, widthControl);
                    // creamos control dentro de la tabla

                    /* Obtención de nombre y valor de campo */
                    string label = StringHelper.Casing.SeparateFromUpperCase(columnPresentation.Name);
                    // Dots become underscores, so "Customer.Name" is bound as "Customer_Name"
                    // unless the map has a different name for it.
                    string fieldName = columnPresentation.Name.Replace(".", "_");
                    string reportFieldName = fieldName;
                    if (equivalenciasFieldName.ContainsKey(columnPresentation.Name))
                        reportFieldName = equivalenciasFieldName[columnPresentation.Name];

                    var xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
                    // Sequential columns ignore any mapped name and always use the underscore
                    // field name.
                    if (columnPresentation.GetValue(CollectionPresentation.CPropNameIsSequential, false).ToString().Equals("True"))
                        reportFieldName = fieldName;
                    ControlPresentation.LlenaCeldaDeTablaSegunItem(presentation.ReleaseController.ItemToControlList(), columnPresentation, xrTableCell1, reportFieldName, label);
                    // Detail cells are appended to the single row CreateDetailTable makes, in the
                    // same order as the header cells.
                    detailTable.Rows[detailTable.Rows.Count - 1].Cells.Add(xrTableCell1);
                }
                else if ((columnPresentation.ControlType == typeof(ReferenceControl)
                    || columnPresentation.ControlType == typeof(CollectionReferenceControl)
                    || columnPresentation.ControlType == typeof(ReferenceDropDownControl)))
                {
                    // Reference columns take the first item control whose name occurs in the
                    // (possibly mapped) field name; when none matches, the header cell stays but
                    // no detail cell is added for this column.
                    CreateColumnHeader(columnPresentation, headerRow, widthControl);
                    // Obtención de nombre y valor de campo
                    List<ControlPresentation> controlesSoportados = presentation.ReleaseController.ItemToControlList();
                    foreach (ControlPresentation controlSoportado in controlesSoportados)
                    {
                        string reportFieldName = columnPresentation.Name;
                        if (EquivalenciasFieldName.ContainsKey(columnPresentation.Name))
                            reportFieldName = EquivalenciasFieldName[columnPresentation.Name];
                        if (reportFieldName.Contains(controlSoportado.Name))
                        {
                            var xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
                            string fieldNameBuscado = controlSoportado.Name;

                            // Fills the cell from the matched control's own item list, binds it by
                            // that control's name and gives it an empty label.
                            ControlPresentation.LlenaCeldaDeTablaSegunItem(
                                ((ItemControlReferencePresentation)controlSoportado).ItemList
                                    .ItemToControlList(),
                                columnPresentation,
                                xrTableCell1,
                                fieldNameBuscado,
                                ""
                            );
                            detailTable.Rows[detailTable.Rows.Count - 1].Cells.Add(xrTableCell1);
                            break;
                        }
                        else
                            continue;
                    }
                }
                else
                {
                    // Any other control type stops the whole conversion with an exception.
                    throw new Exception(
                       string.Format("Type of control   {0} no supported in report by now",
                           columnPresentation.ControlType));
                }
            }

            // When the columns overflow the page, the new width is widthPlus + 160. For example, a
            // PageWidth of 850 and widthPlus of 1000 add 310, giving 1160. Otherwise the current
            // width is kept, so 850 with 600 stays 850. Every band must exist, which
            // CreateHeaderAndFooter ensures.
            if (detalle.LocationF.X + widthPlus > XtraReport.PageWidth)
            {
                float addWidth = widthPlus - PageWidth + 160;
                XtraReport.PageWidth += Convert.ToInt32(addWidth);
                XtraReport.PageHeaderBand.Width = this.XtraReport.PageWidth;
                XtraReport.DetailBand.Width = this.XtraReport.PageWidth;
                XtraReport.ReportHeaderBand.Width = this.XtraReport.PageWidth;
                XtraReport.ReportFooterBand.Width = this.XtraReport.PageWidth;
                XtraReport.PageFooterBand.Width = this.XtraReport.PageWidth;
            }
            else
            {
                XtraReport.PageWidth = Math.Max(XtraReport.PageWidth, Convert.ToInt32(widthPlus));
                XtraReport.PageHeaderBand.Width = this.XtraReport.PageWidth;
                XtraReport.DetailBand.Width = this.XtraReport.PageWidth;
                XtraReport.ReportHeaderBand.Width = this.XtraReport.PageWidth;
                XtraReport.ReportFooterBand.Width = this.XtraReport.PageWidth;
                XtraReport.PageFooterBand.Width = this.XtraReport.PageWidth;
            }
        }

        private void AsignaPreferenciasReporte()
        {
            // Falls back to default printer preferences when the view has none.
            var pp = (PrinterPreferences)ViewPresentation.GetValue(StandardControlPresentation.CPropNamePrinterPreferences);
            if (pp == null)
            {
                pp = PrinterPreferences.GetDefaultPrinterAndWithoutPrinterPreferences();
            }
            // Creates a fresh report, so it has to run before any band or control is added;
            // anything built earlier on the old report is dropped.
            this.XtraReport = new XtraReport();
            // Only custom paper takes explicit page sizes and a header-band width; standard sizes
            // set paper kind, margins and landscape.
            if (pp.PaperSize == PaperKind.Custom)
            {
                this.XtraReport.PaperKind = pp.PaperSize;
                this.XtraReport.PageWidth = Convert.ToInt32(pp.PageWidth);
                this.XtraReport.PageHeight = Convert.ToInt32(pp.PageHeight);
                this.XtraReport.PageHeaderBand.Width = Convert.ToInt32(pp.PageHeaderBandWidth);
                XtraReport.Margins.Left = Convert.ToInt32(pp.MarginLeft);
                XtraReport.Margins.Right = Convert.ToInt32(pp.MarginRight);

            }
            else
            {
                this.XtraReport.PaperKind = pp.PaperSize;
                XtraReport.Margins.Left = Convert.ToInt32(pp.MarginLeft);
                XtraReport.Margins.Right = Convert.ToInt32(pp.MarginRight);

                // Landscape is only switched on here, never off, so a new report keeps its default
                // orientation otherwise.
                if (pp.Landscape)
                {
                    this.XtraReport.Landscape = true;
                }
            }
        }

        private void CreateHeaderAndFooter()
        {
            if (ViewPresentation == null)
                return;

            // Same lookup and default as AsignaPreferenciasReporte; the values read here drive
            // title, criteria and date labels.
            var pp = (PrinterPreferences)ViewPresentation.GetValue(StandardControlPresentation.CPropNamePrinterPreferences);

            if (pp == null)
            {
                pp = PrinterPreferences.GetDefaultPrinterAndWithoutPrinterPreferences();
            }

            if (pp.PaperSize == PaperKind.Custom)
                this.XtraReport.PaperKind = pp.PaperSize;

            // Replaces all five bands with new empty ones, discarding anything previously placed
            // in them.
            XtraReport.PageHeaderBand = new PageHeaderBand();
            XtraReport.PageFooterBand = new PageFooterBand();
            XtraReport.DetailBand = new DetailBand();
            XtraReport.ReportHeaderBand = new ReportHeaderBand();
            XtraReport.ReportFooterBand = new ReportFooterBand();


            // Only a positive MarginTop is applied; zero or negative keeps the report's existing
            // value.
            if (pp.MarginTop > 0)
                this.XtraReport.TopMargin.Top = Convert.ToInt32(pp.MarginTop);

            // Empezamos por el header band
            PageHeaderBand.Name = "pbHeader";
            // Fixed starting height; CreateColumnsFromPresentation and ReviewHeadersAndFooterSizes
            // grow it from here.
            PageHeaderBand.Height = 158;
            PageHeaderBand.Dpi = 100F;


            // Creo y seteo las propiedades de el header band que contiene el título 


            XRPanel encabezadoHeader = this.CreaPanelHeaderOrFooter(PageHeaderBand, "pbEncTitle", pp.ReportTitle.VerticalOffset, null);

            // A blank title or the marker "<<?>>" is replaced by the view's caption; this writes
            // into the preference object itself, so the change stays with that object.
            if (String.IsNullOrWhiteSpace(pp.ReportTitle.FieldName))
            {
                pp.ReportTitle.FieldName = this.ViewPresentation.GetValue(CollectionPresentation.CPropNameCaption) as String;
            }

            if (pp.ReportTitle.FieldName == "<<?>>")
            {
                pp.ReportTitle.FieldName = this.ViewPresentation.GetValue(CollectionPresentation.CPropNameCaption) as String;
            }

            // The 3D label also gets a Text binding to "ReportTitle" in CreateTitlePageHeader; the
            // plain label has its style cleared there.
            if (pp.Print3D)
            {
                XRLabel lbTitle = this.CreateTitlePageHeader("lbPageTitle3D", pp.ReportTitle.HorizontalOffset);
                lbTitle.Font = new Font("Arial", pp.ReportTitle.FontSize);
                lbTitle.Text = pp.ReportTitle.FieldName;
            }
            else
            {
                XRLabel lbTitle = this.CreateTitlePageHeader("lbPageTitle", pp.ReportTitle.HorizontalOffset);
                lbTitle.Font = new Font("Arial", pp.ReportTitle.FontSize);
                lbTitle.Text = pp.ReportTitle.FieldName;
            }

            // The criteria label reuses the title's horizontal offset and font size but has its
            // own vertical offset; with no filter control or no applied filter its text is empty.
            if (pp.ShowFilterCriteriaInPageHeader)
            {

                FilterControlPresentation fcp = ((ControlPresentation)ViewPresentation).GetValue(StandardControlPresentation.CPropNameFilterControlPresentation) as FilterControlPresentation;
                XRLabel lbCriteria = this.CreateTitlePageHeader("lbCriteriaTitle", pp.ReportTitle.HorizontalOffset);
                lbCriteria.Font = new Font("Arial", pp.ReportTitle.FontSize);
                lbCriteria.LocationF = new PointF(lbCriteria.LocationF.X, Convert.ToSingle(pp.AppliedCriteriaVerticalOffset));
                if (fcp == null || fcp.AppliedFilterControl == null)
                {
                    lbCriteria.Text = "";
                }
                else
                {
                    lbCriteria.Text = CriteriaOperator.ToString(fcp.AppliedFilterControl.Criteria);
                }
            }

            // Date and page labels use a font two points smaller than the title, e.g. 14 gives 12,
            // and are placed at the right edge by CreateTitlePageHeader.
            XRLabel lbDate = this.CreateTitlePageHeader("lbDateTitle", null);
            lbDate.Font = new Font("Arial", pp.ReportTitle.FontSize - 2);
            // The date is formatted once when the report is built, not when it prints.
            lbDate.Text = DateTime.Now.ToString(pp.PageHeaderDateFormat);
            XRLabel lbPageNo = this.CreateTitlePageHeader("lbPageNoTitle", null);
            lbPageNo.Font = new Font("Arial", pp.ReportTitle.FontSize - 2);
            // Inserts the [PageNumber] and [PageCount] placeholders into the page text.
            lbPageNo.Text = string.Format("P?gina {0} de {1} p?ginas", "[PageNumber]", "[PageCount]");
        }

        private bool BandHasControlWithDataField(Band band, string fieldName)
        {
            // Checks only the band's direct XRLabel children and only their "Text" bindings; a
            // DataMember must end with "." plus the name, so "Order.Total" matches "Total" but a
            // plain "Total" does not.
            return band.Controls.Cast<XRControl>().FirstOrDefault(c => c is XRLabel && ((XRLabel)c).DataBindings.Cast<XRBinding>().FirstOrDefault(db => db.PropertyName == "Text" && db.DataMember != null && db.DataMember.EndsWith("." + fieldName)) != null) != null;
        }

        private XRLabel CreateTitlePageHeader(string name, float? leftPosicion)
        {
            XRLabel editControlLabel = new XRLabel();
            // Default position is X 5 plus the optional left offset, at the top of the band.
            editControlLabel.LocationF = new System.Drawing.PointF(5F + (leftPosicion == null ? 0 : leftPosicion.Value), 0F);
            editControlLabel.Name = name;
            editControlLabel.SizeF = new System.Drawing.SizeF(640F, 33.33F);
            editControlLabel.StyleName = "PageTitleStyles";

            // The color comes from the default printer preferences, not from the view's
            // preferences; without a value it falls back to SystemColors.ControlDark.
            if (PrinterPreferences.GetDefaultPrinterAndWithoutPrinterPreferences().Title3DForegroundColor != null)
            {
                editControlLabel.ForeColor = Color.FromArgb(PrinterPreferences.GetDefaultPrinterAndWithoutPrinterPreferences().Title3DForegroundColor.Value);
            }
            else
            {
                editControlLabel.ForeColor = SystemColors.ControlDark;
            }

            // Named labels get fixed slots; any other name, such as "lbPageTitle" or
            // "lbCriteriaTitle", falls to default and loses the shared style.
            switch (name)
            {
                case "lbPageTitle3D":
                    editControlLabel.Text = "<=PageTitle>";
                    editControlLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new XRBinding("Text", null, "ReportTitle")});
                    PageHeaderBand.Controls.Add(editControlLabel);
                    break;
                case "lbPageNoTitle":
                    editControlLabel.Text = "";
                    editControlLabel.SizeF = new System.Drawing.SizeF(200F, editControlLabel.SizeF.Height);
                    // Right-aligned against the width at call time; e.g. PageWidth 850 puts the
                    // 200-wide label at X 640, ending at 840. Later widening does not move it.
                    editControlLabel.LocationF = new System.Drawing.PointF(PageWidth - 210 + (leftPosicion == null ? 0 : leftPosicion.Value), 25F);
                    PageHeaderBand.Controls.Add(editControlLabel);
                    break;
                case "lbDateTitle":
                    editControlLabel.Text = "";
                    editControlLabel.SizeF = new System.Drawing.SizeF(200F, editControlLabel.SizeF.Height);
                    editControlLabel.LocationF = new System.Drawing.PointF(PageWidth - 210 + (leftPosicion == null ? 0 : leftPosicion.Value), 43.33334F);
                    PageHeaderBand.Controls.Add(editControlLabel);
                    break;
                default:
                    editControlLabel.StyleName = "";
                    PageHeaderBand.Controls.Add(editControlLabel);
                    break;
            }
            return editControlLabel;
        }

        private void CreateReportFooter()
        {
            this.XtraReport.ReportFooterBand.Name = "pbReportFooter";
            this.XtraReport.ReportFooterBand.Height = 75;

            XRTable rptReportFooter = new XRTable();
            rptReportFooter.Name = "tbReportFooter";
            // Width comes from the settings paper width minus the left and right margin constants,
            // not from the report's PageWidth.
            rptReportFooter.Width = Settings.PaperSizeWidth - PORCENTAJE_DECONSUMO_POR_MARGEN_IZQ_HOJA - PORCENTAJE_DECONSUMO_POR_MARGEN_DER_HOJA;

            // The "tbReportFooter" name and this position are what ReplicarPie looks for and
            // copies.
            rptReportFooter.LocationF = new System.Drawing.PointF(15F, 10F);

            rptReportFooter.Dpi = 100F;
            rptReportFooter.Visible = true;

            XtraReport.ReportFooterBand.Controls.Add(rptReportFooter);
        }

        private void CreatePageFooter()
        {
            // Ahora el footer band
            this.XtraReport.PageFooterBand.Name = "pbFooter";
            this.XtraReport.PageFooterBand.Height = 50;

            // After naming and sizing the band, any further footer content comes from
            // PostCreatePageFooter.
            this.PostCreatePageFooter();
        }

        private XRPanel CreaPanelHeaderOrFooter(Band targetBand, string panelName, float topPos, Band sourceBand)
        {
            XRPanel encabezado = new XRPanel();
            encabezado.Name = panelName;

            // Spans the full page width at left 0 with a fixed height of 20.
            encabezado.LocationF = new System.Drawing.PointF(0F, topPos);
            encabezado.WidthF = XtraReport.PageWidth;
            encabezado.HeightF = 20F;
            encabezado.SizeF = new System.Drawing.SizeF(XtraReport.PageWidth, 20F);
            encabezado.Dpi = 100F;
            encabezado.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);

            // A source band with zero height is sized to hold the panel; e.g. topPos 30 sets it to
            // 50. Bands with any height are left unchanged.
            if (sourceBand != null && sourceBand.HeightF == 0)
            {
                sourceBand.HeightF = topPos + encabezado.HeightF;
            }

            targetBand.Controls.Add(encabezado);
            return encabezado;
        }

        private XRPanel CreaPanelHeaderOrFooter(Band targetBand, string panelName, float topPos, float? leftPos, Band sourceBand)
        {
            XRPanel encabezado = new XRPanel();
            encabezado.Name = panelName;
            encabezado.LocationF = new System.Drawing.PointF((leftPos == null ? 0 : Convert.ToSingle(leftPos)), topPos);
            // Width is shortened by the left offset so the panel ends at the page edge; e.g.
            // PageWidth 850 with left 40 gives width 810.
            encabezado.WidthF = XtraReport.PageWidth - (leftPos == null ? 0 : Convert.ToSingle(leftPos));
            encabezado.HeightF = 20F;
            encabezado.Dpi = 100F;
            encabezado.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);

            if (sourceBand != null && sourceBand.HeightF == 0)
            {
                sourceBand.HeightF = topPos + encabezado.HeightF;
            }

            targetBand.Controls.Add(encabezado);
            return encabezado;
        }


        private XRTable CreateDetailTable(Band band)
        {
            XRTable rptDetail = new XRTable();
            // Added to the band before being configured; "tbDetail" is the name ReplicarEncabezado
            // searches for.
            band.Controls.Add(rptDetail);
            rptDetail.Name = "tbDetail";
            rptDetail.Width = Settings.PaperSizeWidth
                - PORCENTAJE_DECONSUMO_POR_MARGEN_IZQ_HOJA
                - PORCENTAJE_DECONSUMO_POR_MARGEN_DER_HOJA;

            rptDetail.LocationF = new PointF(10
                , 10);
            // Leaves 15 units of bottom padding.
            rptDetail.Padding = new PaddingInfo(0, 0, 0, 15);
            rptDetail.Dpi = 100F;

            rptDetail.RowHeight = 25;
            rptDetail.Font = new Font("Arial", 6, FontStyle.Bold);
            // This size sets the width to the report's PageWidth, replacing the settings-based
            // width set above.
            rptDetail.SizeF = new System.Drawing.SizeF(XtraReport.PageWidth, 25F);
            rptDetail.BackColor = Color.Transparent;
            // Leaves exactly one empty row, which receives every column cell in
            // CreateColumnsFromPresentation.
            rptDetail.Rows.Clear();
            rptDetail.Rows.Add(new XRTableRow());

            // Se crea tabla para el reporte.
            return rptDetail;
        }

        private XRLabel CreateControlInDetail(ColumnPresentation col, string controlName, string fieldName, float widthControl, XRTableRow tbRow)
        {
            XRTableCell cell = new XRTableCell();
            cell.Name = controlName;
            cell.WidthF = widthControl;
            tbRow.Cells.Add(cell);

            XRLabel control = new XRLabel();
            // By default the label width is 0 and only non-default columns get the column width.
            control.WidthF = col.GetValue<bool>(CollectionPresentation.CPropNameWidthAlwaysUseTextWidth, true) ? 0 : widthControl;
            control.Name = controlName;
            control.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "[" + fieldName.SanitizaFieldName() + "]", null)});
            cell.Controls.Add(control);
            return control;
        }

        private void CreateColumnHeader(ColumnPresentation columnPresentation, XRTableRow tableRow, float width)
        {
            // Creamos los headers
            string prefix = columnPresentation.GetValue(CollectionPresentation.CPropNamePrefix) as string;
            string label = StringHelper.Casing.SeparateFromUpperCase(columnPresentation.Name);
            if (prefix != null)
            {
                label = prefix + " " + label;
            }

            // Las columnas extra de la vista no llevan encabezado
            if (columnPresentation.GetValue(CollectionPresentation.CPropNameExtraColumn, false) as bool? == true)
            {
                return;
            }

            XRTableCell headerCell = CreaCelda();
            headerCell.Text = label;
            headerCell.WidthF = width;
            tableRow.Cells.Add(headerCell);
        }

        /// <summary>
        /// Run after columns may have widened the page, so panels are stretched to the final width.
        /// </summary>
        private void ReviewHeadersAndFooterSizes()
        {
            XRPanel pnlPageHeader = GetPanelOfPageHeader();
            if (pnlPageHeader != null)
            {
                pnlPageHeader.WidthF = XtraReport.PageWidth;
                pnlPageHeader.SizeF = new SizeF(XtraReport.PageWidth, pnlPageHeader.HeightF);
                // The band grows only when it is shorter than the panel's top; e.g. band 150 with
                // a panel at Y 158 and height 20 becomes 178.
                if (PageHeaderBand.HeightF < pnlPageHeader.LocationF.Y)
                {
                    PageHeaderBand.HeightF = pnlPageHeader.LocationF.Y + pnlPageHeader.HeightF;
                }
            }

            // The footer panel is used only when the page footer band's single direct XRTable has
            // an XRPanel as parent; otherwise this is null and the footer is skipped.
            XRPanel pnlPageFooter = GetPanelOfPageFooter();
            if (pnlPageFooter != null)
            {
                pnlPageFooter.WidthF = XtraReport.PageWidth;
                pnlPageFooter.SizeF = new SizeF(XtraReport.PageWidth, pnlPageFooter.HeightF);
                if (PageFooterBand.HeightF < pnlPageFooter.LocationF.Y)
                {
                    PageFooterBand.HeightF = pnlPageFooter.LocationF.Y + pnlPageFooter.HeightF;
                }
            }
        }

        private XRPanel GetPanelOfPageHeader()
        {
            // Throws unless the header band holds exactly one "pbEncPanelHeaders" panel with
            // exactly one child, so it needs CreateColumnsFromPresentation to have run.
            return GetTableOfPageHeaders().Parent as XRPanel;
        }
        private XRLabel GetLabelTitlePageHeader()
        {
            // Throws if the "pbEncTitle" panel or an "lbPageTitle" label inside it is missing.
            return this.XtraReport.PageHeaderBand.Controls.First(c => c is XRPanel && c.Name == "pbEncTitle").Controls
                .First(c => c is XRLabel && c.Name == "lbPageTitle") as XRLabel;
        }


        private XRPanel GetPanelOfPageFooter()
        {
            return GetTableOfPageFooter()?.Parent as XRPanel;
        }

        public XRTable GetTableOfPageHeaders()
        {
            return GetTableOfPageHeaders(this.XtraReport.PageHeaderBand);
        }

        public XRTable GetTableOfPageHeaders(Band bndPageHeader)
        {
            return bndPageHeader.Controls.Single(c => c is XRPanel && c.Name == "pbEncPanelHeaders").Controls.Single() as XRTable;
        }

        public XRTable GetTableOfPageFooter()
        {
            // Returns null when the band has no direct table and throws when it has more than one.
            return this.XtraReport.PageFooterBand.Controls.OfType<XRTable>().SingleOrDefault();
        }

        public XRTable GetTableOfReportFooter()
        {
            return this.XtraReport.ReportFooterBand.Controls.OfType<XRTable>().SingleOrDefault();
        }

        public XRTable GetTableDetail()
        {
            // Only direct tables of the detail band are searched; the replica goes to the page
            // header, so it does not count here.
            return this.XtraReport.DetailBand.Controls.OfType<XRTable>().SingleOrDefault();
        }

        public XRTableCell CreaCeldaDeDatos()
        {
            return new XRTableCell();
        }

        /// <summary>
        /// Plain empty cell used for column header cells.
        /// </summary>
        public XRTableCell CreaCelda()
        {
            return new XRTableCell();
        }
    }
}
