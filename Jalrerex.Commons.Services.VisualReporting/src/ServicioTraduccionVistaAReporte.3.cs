/*
 * Turns a column-based view definition into the layout of a DevExpress XtraReport held by the base
 * class. The constructor stores the view, a template report and printer preferences, and
 * ConvierteVistaAReporte does the work in a fixed order. It applies page settings, copies each
 * template band into a named panel, and builds a header table and a detail table with one cell per
 * printable column. It then positions and sizes those controls, runs the report's own preparation
 * and fitting, removes empty tables and positions everything again. Steps find each other's
 * controls by name, such as "pnlPageHeader", "lblTituloReporte" and "tblPieDePagina", so those
 * names must stay in step across methods.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Linq;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Presentation;

using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraReports.UI;
using DevExpress.Data;

using DevExpress.XtraPrinting;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Presentation;
using JalreRex.Presentation.Reporting;
using DevExpress.XtraEditors;
using System.Drawing.Drawing2D;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// Each instance works on the single report passed to its constructor. The public table getters
    /// create a table when it is missing, so rows can be added to a table that does not exist yet.
    /// </summary>
    public class ServicioTraduccionVistaAReporte : ServicioTraduccionBaseAReporte
    {
        /// <summary>
        /// Field-name equivalences read from the report through IReporteSistema. They are used to
        /// rename each column's field before it is bound to data.
        /// </summary>
        Dictionary<string, string> equivalenciasFieldName;
        /// <summary>
        /// Columns with a Position below this value are left out of the printed table.
        /// </summary>
        const int FIRSTPOSITION = 0;
        /// <summary>
        /// Left and right padding given to every data and header cell by CreaCeldaDeDatos. It is
        /// added to each cell's width.
        /// </summary>
        public const int HSPACEBETWEENCONTROLS = 3;
        /// <summary>
        /// Top and bottom padding given to every data and header cell.
        /// </summary>
        public const int VSPACEBETWEENCONTROLS = 2;

        /// <summary>
        /// Template report whose calculated fields and band controls are copied into the report.
        /// When it is null, no panels and no calculated fields are copied, and the margin bands are
        /// kept.
        /// </summary>
        DevExpress.XtraReports.UI.XtraReport reportHeader;
        string titulo;
        /// <summary>
        /// When false, ConvierteVistaAReporte skips building columns from the view, and the detail
        /// and header tables get no new rows.
        /// </summary>
        bool debeProcesarPresentacion;

        public ServicioTraduccionVistaAReporte(ReportTelrovikBase report, ControlPresentation viewPresentation,
            XtraReport reportHeader, PrinterPreferences printerPreferences, string titulo,
            ReportTarget reportTarget, bool debeProcesarPresentacion)
            : base(report, reportTarget)
        {
            // The report must implement IReporteSistema. Otherwise the `as` cast yields null and
            // this line throws.
            equivalenciasFieldName = (report as IReporteSistema).EquivalenciasFieldName;

            this.ViewPresentation = viewPresentation;
            this.reportHeader = reportHeader;
            this.PrinterPreferences = printerPreferences;
            this.titulo = titulo;

            // The unit is set before any layout code runs, so every position, width and margin
            // written later is read in tenths of a millimeter.
            report.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;

            this.debeProcesarPresentacion = debeProcesarPresentacion;
            // The same value also goes to the base constructor. This class keeps its own copy in
            // the property below.
            ReportTarget = reportTarget;
        }


        public ControlPresentation ViewPresentation { get; private set; }

        public PrinterPreferences PrinterPreferences { get; private set; }

        public ReportTarget ReportTarget { get; private set; }


        /// <summary>
        /// Printable width between the side margins. For example, a page 2159 wide with margins of
        /// 100 and 100 gives 1959. The page title label is stretched to this width.
        /// </summary>
        int PageWidth
        {
            get
            {
                return report.PageSize.Width - report.Margins.Left - report.Margins.Right;
            }
        }


        /// <summary>
        /// The order matters. Preferences come first, so unused margin bands are removed before
        /// panels are created in them. Panels and the title must exist before the sizes are
        /// reviewed, because the review stacks the title and header table under the page header
        /// panel. Sizes are reviewed again at the end because fitting and table removal change
        /// control bottoms.
        /// </summary>
        internal void ConvierteVistaAReporte()
        {
            // Pone propiedades al reporte
            AsignaPreferenciasReporte();

            // Paneles
            CreateHeaderAndFooter();

            // Tabla en Detalle
            if (debeProcesarPresentacion)
            {
                CreateColumnsFromPresentation();
            }
            ReviewHeadersAndFooterSizes();
            (report as IReporteSistema).PreprocesaReporte();
            report.PreparaReporte();

            // Header fitting always runs, on the title, the page header table and both footer
            // tables. The names must match the ones this class creates.
            new AjusteControlesReporteService().FitReportHeader(report, PrinterPreferences.ScalingPages, new[] { "lblTituloReporte", $"{report.Bands[BandKind.PageHeader].Name}tblEncabezados", "tblPieDePagina", "tblPieDeReporte" });
            // Full-report scaling runs only when a scaling mode is chosen. The last argument is
            // true only for the minimum-characters mode.
            if (this.PrinterPreferences.TipoEscalamiento != TipoEscalamiento.NingunEscalamiento)
            {
                new AjusteControlesReporteService().FitReport(report, PrinterPreferences.ScalingPages, new[] { "lblTituloReporte", "pnlPageHeader", "pnlPageFooter", "pnlReportFooter" }, this.PrinterPreferences.TipoEscalamiento == TipoEscalamiento.EscalarPorCaracteresMinimos);
            }

            // Empty tables are removed after fitting, so a header or footer table created on
            // demand with no rows takes no space. Only the page header table's name carries the
            // band-name prefix, hence true here.
            RevisaSiTablaContenedoraEstaVacia(BandKind.PageHeader, "tblEncabezados", true);
            RevisaSiTablaContenedoraEstaVacia(BandKind.PageFooter, "tblPieDePagina", false);
            RevisaSiTablaContenedoraEstaVacia(BandKind.ReportFooter, "tblPieDeReporte", false);
            // This second pass stacks the title, the header table and the footer panels again,
            // after removals and scaling.
            ReviewHeadersAndFooterSizes();
        }

        /// <summary>
        /// When useBandName is true, the band name is put before the table name. For a band named
        /// "PageHeader", the search is for "PageHeadertblEncabezados". A missing band, or a table
        /// that has rows, is left untouched.
        /// </summary>
        private void RevisaSiTablaContenedoraEstaVacia(BandKind bandKind, string tableName, bool useBandName)
        {
            var band = report.Bands[bandKind];
            if (band != null)
            {
                var tbl = band.FindControl(useBandName ? band.Name + tableName : tableName ?? "", true) as XRTable;
                if (tbl != null && tbl.Rows.Count == 0)
                {
                    band.Controls.Remove(tbl);
                }
            }
        }

        /// <summary>
        /// Builds columns for the stored view in the report's own page header and detail bands.
        /// </summary>
        private void CreateColumnsFromPresentation()
        {
            CreateColumnsFromPresentation(ViewPresentation, equivalenciasFieldName,
                report.Bands[BandKind.PageHeader], report.Bands[BandKind.Detail]);
        }

        /// <summary>
        /// Adds one new row to the detail table and, when a header band is given, one new row to
        /// the header table. Each printable column then gets a data cell and a header cell of the
        /// same width, so headers line up with data. The first table already in the detail band is
        /// reused, and one is created only if there is none. Calling this twice appends a second
        /// row to each table.
        /// </summary>
        public void CreateColumnsFromPresentation(ControlPresentation presentation, Dictionary<string, string> equivalenciasFieldName,
                        DevExpress.XtraReports.UI.Band encabezado, DevExpress.XtraReports.UI.Band detalle)
        {
            var tbDetalleRow = detalle.AllControls<XRTable>().FirstOrDefault();
            if (tbDetalleRow == null) tbDetalleRow = CreateDetailTable(detalle);

            var tbrow = new XRTableRow() { Name = "tbRow" + tbDetalleRow.Name };
            tbDetalleRow.Rows.Add(tbrow);

            XRTable tbEncabezado = null;
            XRTableRow tbEncabezadoRow = null;
            if (encabezado != null)
            {
                tbEncabezado = GetTableOfPageHeaders(encabezado);
                tbEncabezadoRow = new XRTableRow() { Name = "tbRow" + encabezado.Name };
                tbEncabezado.Rows.Add(tbEncabezadoRow);
            }

            // KeepTogether is set on the whole report before the column cells are added.
            report.KeepTogether = true;
            // Only visible, printable columns with Position 0 or higher are kept. They are sorted
            // by ascending Position, so print order follows Position and not the order of the
            // collection.
            var columnasQueDebenImprimirse = presentation.Columns.Where(col => col.Position >= FIRSTPOSITION
                                                                               && col.IsPrintable && col.Visible).OrderBy(campo => campo.Position);
            var servicioDeEquivalenciasFieldName = new ServicioDeEquivalenciasFieldName(equivalenciasFieldName);
            foreach (var col in columnasQueDebenImprimirse)
            {
                // The view width is scaled by 2.48 and truncated. For example, a width of 100
                // gives 248.
                var widthControl = (int)(col.Width * 2.48);
                // The band name is added to the control name, so the same column has a distinct
                // name in each band.
                var fieldNameControl = col.Name + detalle.Name;
                // When the field name contains "Adus.", its first five characters are dropped. For
                // example, "Adus.Pedimento" becomes "Pedimento".
                var sinPrefijoAdus = col.FieldName.Contains("Adus.") ? col.FieldName.Substring(5) : col.FieldName;
                // The binding path is the report's DataMember, a dot, then the equivalent field
                // name. For example, DataMember "Datos" and a field mapped to "Importe" give
                // "Datos.Importe".
                var fieldName = detalle.Report.DataMember + "." + servicioDeEquivalenciasFieldName.ObtenerFieldNameEquivalente(sinPrefijoAdus);
                CreateControlInDetail(col, fieldNameControl, fieldName, widthControl, tbrow);
                if (tbEncabezado != null) CreateColumnHeader(col, tbEncabezadoRow, widthControl);
            }
            // Tables are resized only after all cells are added, so each table's width covers the
            // sum of its cells.
            tbDetalleRow.AdjustSize();
            if (tbEncabezado != null) tbEncabezado.AdjustSize();
        }

        void AsignaPreferenciasReporte()
        {
            // A margin band is removed only when the template has that band and it holds no
            // controls. A template without the band keeps the report's band.
            if (reportHeader != null)
            {
                // Remove the margin bands if the template has no controls in them
                var bndTopMarginMaster = reportHeader.Bands.GetBandByType(typeof(TopMarginBand));
                if (bndTopMarginMaster != null && bndTopMarginMaster.Controls.Count == 0)
                {
                    var bndTopMarginDetail = report.Bands.GetBandByType(typeof(TopMarginBand));
                    report.Bands.Remove(bndTopMarginDetail);
                }

                var bndBottomMarginMaster = reportHeader.Bands.GetBandByType(typeof(BottomMarginBand));
                if (bndBottomMarginMaster != null && bndBottomMarginMaster.Controls.Count == 0)
                {
                    var bndBottomMarginDetail = report.Bands.GetBandByType(typeof(BottomMarginBand));
                    report.Bands.Remove(bndBottomMarginDetail);
                }
            }

            report.PrinterName = PrinterPreferences.PrinterName;
            report.PaperName = PrinterPreferences.PaperSize;
            report.PaperKind = PrinterPreferences.PaperKind;
            // Landscape is cleared before the page height and width are assigned, and set to the
            // preference afterwards. The sizes are therefore applied in portrait and the
            // orientation is applied last.
            report.Landscape = false;
            report.PageHeight = PrinterPreferences.PageHeight;
            report.PageWidth = PrinterPreferences.PageWidth;
            report.Landscape = PrinterPreferences.Landscape;
            report.Margins.Bottom = PrinterPreferences.Bottom;
            report.Margins.Left = PrinterPreferences.Left;
            report.Margins.Right = PrinterPreferences.Right;
            report.Margins.Top = PrinterPreferences.Top;
        }

        /// <summary>
        /// Calculated fields are copied first, ahead of the band controls that are duplicated after
        /// them. The template's margin, report-header and page-header bands, and both footer bands,
        /// become panels in the matching report bands. The title label is added only when no
        /// control in the report is bound to a member containing "REPORTETITULO".
        /// </summary>
        void CreateHeaderAndFooter()
        {
            // This check guards only the loop over calculated fields. The band steps below use
            // null-conditional access instead.
            if (reportHeader != null)
            foreach (CalculatedField calculatedField in reportHeader.CalculatedFields)
            {
                CalculatedField newCalcField = new CalculatedField();
                newCalcField.Name = calculatedField.Name;
                newCalcField.FieldType = calculatedField.FieldType;
                newCalcField.DataMember = calculatedField.DataMember;
                newCalcField.Expression = calculatedField.Expression;
                report.CalculatedFields.Add(newCalcField);
            }

            var bTopMarginReport = report.Bands[BandKind.TopMargin];
            var bTopMarginHeader = reportHeader?.Bands[BandKind.TopMargin];
            if (bTopMarginReport != null && bTopMarginHeader != null)
                CreaPanelHeaderOrFooter(bTopMarginReport, "pnlTopMargin", 0, bTopMarginHeader);

            var bReportHeaderReport = report.Bands[BandKind.ReportHeader];
            var bReportHeaderHeader = reportHeader?.Bands[BandKind.ReportHeader];
            if (bReportHeaderReport != null && bReportHeaderHeader != null)
                CreaPanelHeaderOrFooter(bReportHeaderReport, "pnlReportHeader", 0, bReportHeaderHeader);

            var bPageHeaderReport = report.Bands[BandKind.PageHeader];
            var page = reportHeader?.Bands[BandKind.PageHeader];
            if (bPageHeaderReport != null && page != null)
            {

                CreaPanelHeaderOrFooter(bPageHeaderReport, "pnlPageHeader", 0, page);
            }

            CreateReportFooter();
            CreatePageFooter();

            var bBottomMarginReport = report.Bands[BandKind.BottomMargin];
            var bBottomMarginHeader = reportHeader?.Bands[BandKind.BottomMargin];
            if (bBottomMarginReport != null && bBottomMarginHeader != null)
                CreaPanelHeaderOrFooter(bBottomMarginReport, "pnlBottomMargin", 0, bBottomMarginHeader);

            if (!BandHasControlWithDataField(bPageHeaderReport, "REPORTETITULO"))
            {
                CreatePageHeaderTable();
            }
        }

        /// <summary>
        /// Searches every control in the report, not just the given band. It matches when any
        /// binding's DataMember contains the field name, ignoring case.
        /// </summary>
        bool BandHasControlWithDataField(Band band, string fieldName)
        {
            return report.AllControls<XRControl>().Any(c => c.DataBindings.Any(b => b.DataMember.IndexOf(fieldName, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        /// <summary>
        /// The title is placed just under the page header panel, or at the top when that panel is
        /// missing. It spans the printable width, grows with wrapped text, and is positioned again
        /// in ReviewHeadersAndFooterSizes.
        /// </summary>
        void CreatePageHeaderTable()
        {
            var bPageHeaderReport = report.Bands[BandKind.PageHeader];

            XRLabel lblPageTitle = new XRLabel();
            bPageHeaderReport.Controls.Add(lblPageTitle);
            lblPageTitle.Name = "lblTituloReporte";
            lblPageTitle.Text = titulo;
            lblPageTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            lblPageTitle.CanGrow = true;
            lblPageTitle.CanShrink = true;
            lblPageTitle.WordWrap = true;
            lblPageTitle.Font = new Font("Arial", 9f, FontStyle.Bold);
            lblPageTitle.Borders = DevExpress.XtraPrinting.BorderSide.All;
            lblPageTitle.TopF = GetPanelOfPageHeader() != null ? GetPanelOfPageHeader().BottomF + 0.01f : 0;
            lblPageTitle.WidthF = PageWidth;
        }

        /// <summary>
        /// The footer panel starts at the band's current bottom. ReviewHeadersAndFooterSizes later
        /// moves it under "tblPieDeReporte".
        /// </summary>
        void CreateReportFooter()
        {
            var bReportFooterReport = report.Bands[BandKind.ReportFooter];
            var bReportFooterHeader = reportHeader?.Bands[BandKind.ReportFooter];
            if (bReportFooterReport != null && bReportFooterHeader != null)
                CreaPanelHeaderOrFooter(bReportFooterReport, "pnlReportFooter", bReportFooterReport.BottomF, bReportFooterHeader);
        }

        /// <summary>
        /// The footer panel starts at the band's current bottom. ReviewHeadersAndFooterSizes later
        /// moves it under "tblPieDePagina".
        /// </summary>
        void CreatePageFooter()
        {
            var bPageFooter = report.Bands[BandKind.PageFooter];
            var pageFooter = reportHeader?.Bands[BandKind.PageFooter];
            if (bPageFooter != null && pageFooter != null)
                CreaPanelHeaderOrFooter(bPageFooter, "pnlPageFooter", bPageFooter.BottomF, pageFooter);
        }

        /// <summary>
        /// Copies each control of the source band into a new panel through the base
        /// DuplicateControl. The panel's height is set to the lowest bottom among the copies and
        /// its width to the farthest visible control. When the source has no controls, the panel
        /// keeps its default height.
        /// </summary>
        XRPanel CreaPanelHeaderOrFooter(Band targetBand, string panelName, float topPos, Band sourceBand)
        {
            // Crea el panel
            XRPanel panel = new XRPanel();
            panel.KeepTogether = false;
            targetBand.Controls.Add(panel);
            panel.TopF = topPos;
            panel.CanGrow = true;
            panel.CanShrink = true;
            panel.Name = panelName;

            // copia cada control de la banda origen
            if (sourceBand != null)
            {
                foreach(XRControl control in sourceBand.Controls)
                {
                    var controlCopy = base.DuplicateControl(control);
                    panel.Controls.Add(controlCopy);
                }
            }
            var lastControl = panel.Controls.Cast<XRControl>().OrderByDescending(c => c.BottomF).FirstOrDefault();
            if (lastControl != null) panel.HeightF = lastControl.BottomF;
            panel.WidthF = AjusteControlesReporteService.FarthestVisibleControlLocationInControl(panel, new string[0]);

            return panel;
        }

        /// <summary>
        /// The name "tblDetalle" plus the band name is the name GetTableDetail looks for.
        /// </summary>
        private XRTable CreateDetailTable(Band band)
        {
            var tb = new XRTable();
            tb.Name = "tblDetalle" + band.Name;
            band.Controls.Add(tb);
            return tb;
        }

        /// <summary>
        /// Creates one bound data cell per column. The display mask, alignment, font and colors
        /// come from the view column.
        /// </summary>
        private XRLabel CreateControlInDetail(ColumnPresentation col, string controlName, string fieldName, float widthControl, XRTableRow tbRow)
        {
            var cell = CreaCeldaDeDatos();
            tbRow.Controls.Add(cell);

            cell.WordWrap = cell.Multiline = col.PrintParagraph;
            cell.Name = controlName;

            // A mask that already contains "{" is used as it is. Otherwise it is wrapped, so "n2"
            // becomes "{0:n2}". Any column whose caption or name contains "fecha", in any case, is
            // forced to the dd/MM/yyyy format.
            var format = col.DisplayMask.IndexOf("{", StringComparison.InvariantCultureIgnoreCase) > -1 ? col.DisplayMask : "{0:" + col.DisplayMask + "}";
            if (col.HeaderCaption.ToLower().Contains("fecha") || col.Name.ToLower().Contains("fecha"))
            {
                format = "{0:dd/MM/yyyy}";
            }

            cell.DataBindings.Add("Text", report.DataSource, fieldName, format);


            // A width of -1 keeps the cell's default width.
            if (widthControl != -1f)
            {
                // Padding is added to the column width. For example, 248 plus 3 and 3 gives 254,
                // and CreateColumnHeader does the same, so the columns align.
                cell.WidthF = widthControl + cell.Padding.Left + cell.Padding.Right;
            }
            cell.StylePriority.UseTextAlignment = false;
            if (col.Alignment == JalreRex.Presentation.TextAlignment.Left) cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            if (col.Alignment == JalreRex.Presentation.TextAlignment.Center) cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            if (col.Alignment == JalreRex.Presentation.TextAlignment.Right) cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // Justify is applied last, so it overrides the column's Left, Center or Right
            // alignment.
            if (col.PrintJustify) cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;

            cell.Font = col.Font;
            // A column with no color prints in black rather than an empty color.
            cell.ForeColor = col.Color == System.Drawing.Color.Empty ? Color.Black : col.Color;
            cell.BackColor = col.BackColor;
            return cell;
        }

        /// <summary>
        /// Header cell widths use the same padding formula as the detail cells. Header text is
        /// centered vertically, while data cells are aligned to the top.
        /// </summary>
        private void CreateColumnHeader(ColumnPresentation columnPresentation, XRTableRow tableRow, float width)
        {
            var cell = CreaCeldaDeDatos();
            tableRow.Controls.Add(cell);

            cell.WidthF = width + cell.Padding.Left + cell.Padding.Right;
            cell.Text = columnPresentation.HeaderCaption;

            cell.Font = new Font(columnPresentation.HeaderFont.Name, columnPresentation.HeaderFont.Size, columnPresentation.HeaderFont.Style);
            cell.ForeColor = columnPresentation.HeaderColor == System.Drawing.Color.Empty ? Color.Black : columnPresentation.HeaderColor;

            if (columnPresentation.HeaderAlignment == JalreRex.Presentation.TextAlignment.Left) cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            if (columnPresentation.HeaderAlignment == JalreRex.Presentation.TextAlignment.Center) cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            if (columnPresentation.HeaderAlignment == JalreRex.Presentation.TextAlignment.Right) cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets the width and height of every named panel from its contents. In the page header,
        /// the title goes just under the panel and the header table 7 units under the title. Each
        /// footer panel goes under its band's table. Finally, the heights of the detail, page
        /// header and page footer bands are set to 0.
        /// </summary>
        private void ReviewHeadersAndFooterSizes()
        {
            var tb = report.Bands[BandKind.TopMargin];
            if (tb != null)
            {
                var panel = tb.FindControl("pnlTopMargin", true);
                if (panel != null)
                {
                    panel.WidthF = AjusteControlesReporteService.FarthestVisibleControlLocationInControl(panel, new string[0]);
                    var control = panel.Controls.Cast<XRControl>().OrderByDescending(c => c.BottomF).FirstOrDefault();

                    // The height changes only when the panel has controls, so an empty margin
                    // panel keeps its current height.
                    if (control != null) panel.HeightF = control == null ? 0.01f : control.BottomF;
                }
            }

            tb = report.Bands[BandKind.ReportHeader];
            if (tb != null)
            {
                var panel = tb.FindControl("pnlReportHeader", true);
                if (panel != null)
                {
                    panel.WidthF = AjusteControlesReporteService.FarthestVisibleControlLocationInControl(panel, new string[0]);
                    var control = panel.Controls.Cast<XRControl>().OrderByDescending(c => c.BottomF).FirstOrDefault();

                    if (control != null) panel.HeightF = control == null ? 0.01f : control.BottomF;
                }
            }

            tb = report.Bands[BandKind.PageHeader];
            if (tb != null)
            {
                var panel = tb.FindControl("pnlPageHeader", true);
                if (panel != null)
                {
                    panel.WidthF = AjusteControlesReporteService.FarthestVisibleControlLocationInControl(panel, new string[0]);
                    var control = panel.Controls.Cast<XRControl>().OrderByDescending(c => c.BottomF).FirstOrDefault();

                    if (control != null) panel.HeightF = control == null ? 0.01f : control.BottomF;
                }

                var lblPageTitle = tb.FindControl("lblTituloReporte", true);
                if (lblPageTitle != null)
                {
                    // The title goes 0.01 under the page header panel, or at the top when there is
                    // no panel.
                    lblPageTitle.TopF = panel != null ? panel.BottomF + 0.01f : 0;
                }

                var tblHeaders = tb.FindControl(report.Bands[BandKind.PageHeader].Name + "tblEncabezados", true);
                if (tblHeaders != null)
                {
                    // The header table goes 7 units under the title. When there is no title, it
                    // goes 7 units under the page header panel.
                    tblHeaders.TopF = lblPageTitle != null ? lblPageTitle.BottomF + 7 : panel.BottomF + 7;
                }
            }

            tb = report.Bands[BandKind.ReportFooter];
            if (tb != null)
            {
                var panel = tb.FindControl("pnlReportFooter", true);
                if (panel != null)
                {
                    var tbl = tb.FindControl("tblPieDeReporte", true);
                    // The footer panel sits just under the report footer table, or at the top when
                    // that table is missing.
                    panel.TopF = tbl != null ? tbl.BottomF + 0.01f : 0;
                    var control = panel.Controls.Cast<XRControl>().OrderByDescending(c => c.BottomF).FirstOrDefault();

                    // Unlike the margin and header panels, an empty footer panel shrinks to 0.01.
                    panel.HeightF = control == null ? 0.01f : control.BottomF;
                }
            }

            tb = report.Bands[BandKind.PageFooter];
            if (tb != null)
            {
                var panel = tb.FindControl("pnlPageFooter", true);
                if (panel != null)
                {
                    var tbl = tb.FindControl("tblPieDePagina", true);
                    panel.TopF = tbl != null ? tbl.BottomF + 0.01f : 0;

                    var control = panel.Controls.Cast<XRControl>().OrderByDescending(c => c.BottomF).FirstOrDefault();

                    panel.HeightF = (control == null ? 0.01f : control.BottomF);
                }
            }

            tb = report.Bands[BandKind.BottomMargin];
            if (tb != null)
            {
                var panel = tb.FindControl("pnlBottomMargin", true);
                if (panel != null)
                {
                    panel.WidthF = AjusteControlesReporteService.FarthestVisibleControlLocationInControl(panel, new string[0]);

                    var control = panel.Controls.Cast<XRControl>().OrderByDescending(c => c.BottomF).FirstOrDefault();

                    if (control != null) panel.HeightF = (control == null ? 0.01f : control.BottomF);
                }
            }

            report.Bands[BandKind.Detail].Height = 0;
            report.Bands[BandKind.PageHeader].Height = 0;
            report.Bands[BandKind.PageFooter].Height = 0;
        }

        private XRPanel GetPanelOfPageHeader()
        {
            return report.Bands[BandKind.PageHeader].FindControl("pnlPageHeader", true) as XRPanel;
        }

        private XRPanel GetPanelOfPageFooter()
        {
            return report.Bands[BandKind.PageFooter].FindControl("pnlPageFooter", true) as XRPanel;
        }

        public XRTable GetTableOfPageHeaders()
        {
            Band bndPageHeader = report.Bands[BandKind.PageHeader];
            return GetTableOfPageHeaders(bndPageHeader);
        }

        /// <summary>
        /// Finds the header table by the band-prefixed name and creates it only when it is missing.
        /// Repeated calls therefore return the same table.
        /// </summary>
        public XRTable GetTableOfPageHeaders(Band bndPageHeader)
        {
            XRTable tb = bndPageHeader.FindControl(bndPageHeader.Name + "tblEncabezados", true) as XRTable;
            if (tb == null)
            {
                tb = new XRTable();
                tb.Name = bndPageHeader.Name + "tblEncabezados";
                tb.CanGrow = true;
                tb.CanShrink = true;
                tb.Borders = DevExpress.XtraPrinting.BorderSide.All;
                bndPageHeader.Controls.Add(tb);
            }
            return tb;
        }

        /// <summary>
        /// Creates the page footer table when it is missing, then looks it up again by name and
        /// returns it.
        /// </summary>
        public XRTable GetTableOfPageFooter()
        {
            Band bndPageFooter = report.Bands[BandKind.PageFooter];
            if (!(report.Bands[BandKind.PageFooter].FindControl("tblPieDePagina", true) is XRTable))
            {
                XRTable tb = new XRTable();
                bndPageFooter.Controls.Add(tb);
                tb.Name = "tblPieDePagina";
            }
            return report.Bands[BandKind.PageFooter].FindControl("tblPieDePagina", true) as XRTable;
        }

        public XRTable GetTableOfReportFooter()
        {
            Band bndReportFooter = report.Bands[BandKind.ReportFooter];
            XRTable tb = bndReportFooter.FindControl("tblPieDeReporte", true) as XRTable;
            if (tb == null)
            {
                tb = new XRTable();
                bndReportFooter.Controls.Add(tb);
                tb.CanGrow = true;
                tb.CanShrink = true;
                tb.Name = "tblPieDeReporte";
            }
            return tb;
        }
        /// <summary>
        /// Returns null until CreateDetailTable has run. It finds only a table named "tblDetalle"
        /// plus the band name.
        /// </summary>
        public XRTable GetTableDetail()
        {
            return report.Bands[BandKind.Detail].FindControl("tblDetalle" + report.Bands[BandKind.Detail].Name, true) as XRTable;
        }

        /// <summary>
        /// PaddingInfo takes left, right, top and bottom, so cells get horizontal padding of 3 and
        /// vertical padding of 2.
        /// </summary>
        public XRTableCell CreaCeldaDeDatos()
        {
            XRTableCell cell = CreaCelda();
            cell.Padding = new PaddingInfo(HSPACEBETWEENCONTROLS, HSPACEBETWEENCONTROLS, VSPACEBETWEENCONTROLS, VSPACEBETWEENCONTROLS);
            return cell;
        }

        /// <summary>
        /// A bare cell that can grow and shrink with its content, with no padding.
        /// </summary>
        public XRTableCell CreaCelda()
        {
            XRTableCell cell = new XRTableCell();
            cell.CanShrink = true;
            cell.CanGrow = true;
            return cell;
        }

    }

}
