/*
 * Lays out a DevExpress XtraReport from a grid presentation, using the grid's visible columns that
 * are not yet displayed. ConvierteVistaAReporte drives the work. It applies margins, printer and
 * paper settings, puts a page counter in the top margin when there is a title, and measures the
 * report header and footer. When each column would be narrower than 160 units, it builds header
 * and detail tables, works out the usable page height and rows per page, moves the page-header
 * content into the top margin and removes tables without rows. All steps change
 * ReportTarget.Report in place and write INTERVALO_FILAS and CantidadFilasPorPagina, so the order
 * of calls matters.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraReports.UI;
using System.Diagnostics;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Presentation;
using JalreRex.Presentation.Reporting;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// Builds report bands and tables from a view's grid columns and offers lookups for the tables
    /// placed in the header, footer and detail bands.
    /// </summary>
    public class ServicioTraduccionVistaAReporte : ServicioTraduccionBaseAReporte
    {
        /// <summary>
        /// Source of the grid (Cuadricula) whose columns become report columns.
        /// </summary>
        public ControlPresentation ViewPresentation { get; private set; }
        /// <summary>
        /// Supplies the printer choice, page auto-fit and the paper format name read by
        /// AsignaPreferenciasReporte.
        /// </summary>
        public PrinterPreferences PrinterPreferences { get; private set; }
        /// <summary>
        /// Holds the report being built plus its margins, orientation, title and the extra top
        /// space for the header.
        /// </summary>
        public ReportTarget ReportTarget { get; private set; }
        /// <summary>
        /// Printable width between the left and right margins, e.g. a default width of 850 with 50
        /// on each side gives 750; column widths and the page counter position are derived from it.
        /// </summary>
        int PageWidth => DEFAULT_PAGE_WIDTH - this.ReportTarget.Report.Margins.Left - this.ReportTarget.Report.Margins.Right;

        /// <summary>
        /// Applies preferences and the title first, because the top margin and bands they create
        /// feed the height arithmetic below; the table layout only runs when columns come out
        /// narrower than 160 each.
        /// </summary>
        internal void ConvierteVistaAReporte()
        {

            XtraReport rep = (XtraReport)this.ReportTarget.Report;
            //Propiedades del Documento
            AsignaPreferenciasReporte();
            //Titles
            CreateHeaderAndFooter();
            //RevisaCantidadControlesPorPagina contando populares
            float? RealReportHeaderHeight = null;
            // Real heights are the lowest control bottom in each band, not the band's HeightF, so
            // unused space at the bottom of a band is not counted.
            if (rep.Bands[BandKind.ReportHeader] != null)
                RealReportHeaderHeight = this.CalculateRealHeigthBand(rep.Bands[BandKind.ReportHeader]);

            float? RealReportFooterHeight = null;
            if (rep.Bands[BandKind.ReportFooter] != null)
                RealReportFooterHeight = this.CalculateRealHeigthBand(rep.Bands[BandKind.ReportFooter]);
            Debug.Assert(ViewPresentation.Cuadricula != null);
            Debug.Assert(ViewPresentation.Cuadricula.Columnas != null);

            // Only visible columns that are not yet shown elsewhere get a report column.
            IEnumerable<ColumnPresentation> controlesEnPagina = ViewPresentation.Cuadricula.Columnas.Where(c => c.IsVisible && !c.Displayed);
            // Both operands are integers, so the division truncates: 750 over 6 columns gives 125,
            // which takes the table path. With no qualifying column the division throws
            // DivideByZeroException, so at least one such column is required.
            float width = this.PageWidth / controlesEnPagina.Count();
            var bndPageHeader = this.ReportTarget.Report.PageHeaderBand;
            var bndDetail = this.ReportTarget.Report.DetailBand;
            if (width < 160)
            {
                try
                {
                    //Genera con los normales
                    XRTable tbPageHeader = null;
                    XRTable tbDetail = null;
                    // Missing page header and detail bands are created and their heights reset to
                    // zero, so the heights set below come only from the new tables.
                    if (this.ReportTarget.Report.PageHeaderBand == null)
                    {
                        this.ReportTarget.Report.PageHeaderBand = new PageHeaderBand();
                    }
                    this.ReportTarget.Report.PageHeaderBand.HeightF = 0;

                    if (this.ReportTarget.Report.DetailBand == null)
                    {
                        this.ReportTarget.Report.DetailBand = new DetailBand();
                    }
                    this.ReportTarget.Report.DetailBand.HeightF = 0;
                    bndPageHeader = this.ReportTarget.Report.PageHeaderBand;
                    bndDetail = this.ReportTarget.Report.DetailBand;

                    // The header and detail tables are created against the current bands, and
                    // their sizes then set the band heights.
                    tbPageHeader = CreateHeaderBand(bndPageHeader);
                    tbDetail = CreateDetailTable(bndDetail);

                    // Keeps only the columns whose property name matches no Text binding in either
                    // the page header or the detail band; the match is a case-insensitive regex
                    // test, see BandHasControlWithDataField.
                    if (controlesEnPagina.Any(c => !this.BandHasControlWithDataField(bndPageHeader, ((JalreRex.Presentation.ColumnPresentation)c).PropertyName)))
                    {
                        controlesEnPagina = controlesEnPagina
                                                .Where(c => !this.BandHasControlWithDataField(bndPageHeader,
                                                                 (c as ColumnPresentation).PropertyName)
                                                        && !this.BandHasControlWithDataField(bndDetail, (c as ColumnPresentation).PropertyName)).ToList();
                    }
                    // The page header is sized 10 units taller than its table to leave a gap above
                    // the detail rows.
                    if (tbPageHeader != null)
                    {
                        tbPageHeader.WidthF = this.PageWidth;
                        this.ReportTarget.Report.PageHeaderBand.HeightF = tbPageHeader.HeightF + 10;
                    }
                    tbDetail.WidthF = this.PageWidth;
                    this.ReportTarget.Report.DetailBand.HeightF = tbDetail.HeightF;
                    ///////////////////////////////// Cálculo de alto de la hoja!!
                    INTERVALO_FILAS = 0;

                    if (this.ReportTarget.Report.DetailBand != null && this.ReportTarget.Report.DetailBand.HeightF > 0)
                    {
                        INTERVALO_FILAS += (float)Math.Round(this.ReportTarget.Report.DetailBand.HeightF, 2);
                    }
                    if (this.ReportTarget.Report.GroupHeader1 != null && this.ReportTarget.Report.GroupHeader1.HeightF > 0)
                    {
                        INTERVALO_FILAS += (float)Math.Round(this.ReportTarget.Report.GroupHeader1.HeightF, 2);
                    }
                    if (this.ReportTarget.Report.GroupFooter1 != null && this.ReportTarget.Report.GroupFooter1.HeightF > 0)
                    {
                        INTERVALO_FILAS += (float)Math.Round(this.ReportTarget.Report.GroupFooter1.HeightF, 2);
                    }
                    // With Orientation true only the bottom margin is subtracted, otherwise top
                    // and bottom: a page height of 1100 with margins 100/50 leaves 950 in the
                    // second case.
                    float? HEIGTH_AVAILABLE = this.ReportTarget.Report.PageHeight - (ReportTarget.Orientation == true ? this.ReportTarget.Report.Margins.Bottom :
                                                                            this.ReportTarget.Report.Margins.Top +
                                                                            this.ReportTarget.Report.Margins.Bottom);
                    // Each measured report header and footer also takes 5 extra units of spacing,
                    // e.g. 950 - (40 + 5) = 905.
                    if (RealReportHeaderHeight != null)
                    {
                        HEIGTH_AVAILABLE -= ((float)RealReportHeaderHeight.Value + 5);
                    }
                    if (RealReportFooterHeight != null)
                    {
                        HEIGTH_AVAILABLE -= ((float)RealReportFooterHeight.Value + 5);
                    }
                    if (this.ReportTarget.Report.PageHeaderBand != null && HEIGTH_AVAILABLE != null)
                    {
                        HEIGTH_AVAILABLE -= (float)Math.Round(this.ReportTarget.Report.PageHeaderBand.HeightF, 2); // debe estar cargado
                    }

                    // Must run while PageHeaderBand is still set, because it copies that band's
                    // controls and uses its height before the band is cleared on the next lines.
                    this.CopiaPageHeaderATopMargin(this.ReportTarget.Report.PageHeaderBand.HeightF);

                    this.ReportTarget.Report.PageHeaderBand = null;
                    this.ReportTarget.Report.PageFooterBand = null;
                    ///////////////////////////////// CopiaReportHeaderAPageHeader
                    if (tbPageHeader != null)
                    {

                        // Looks the page-header band up again by kind, adds the header table's
                        // direct child controls to it, makes it visible and assigns it back as
                        // PageHeaderBand.
                        XRControlCollection collPageHeader = this.ReportTarget.Report.Bands[BandKind.PageHeader].Controls;
                        collPageHeader.AddRange(tbPageHeader.Controls.OfType<XRControl>().ToArray());
                        this.ReportTarget.Report.Bands[BandKind.PageHeader].Visible = true;
                        this.ReportTarget.Report.PageHeaderBand = (PageHeaderBand)this.ReportTarget.Report.Bands[BandKind.PageHeader];

                    }

                    // Same step for the detail band, carrying over the detail table's direct child
                    // controls.
                    if (tbDetail != null)
                    {
                        XRControlCollection collDetails = this.ReportTarget.Report.Bands[BandKind.Detail].Controls;
                        collDetails.AddRange(tbDetail.Controls.OfType<XRControl>().ToArray());
                        this.ReportTarget.Report.Bands[BandKind.Detail].Visible = true;
                        this.ReportTarget.Report.DetailBand = (DetailBand)this.ReportTarget.Report.Bands[BandKind.Detail];
                    }

                    DevExpress.XtraPrinting.XtraPageSettingsBase _pageSetup = (rep).PageSettings;

                    // For custom paper the PageSize gets the area inside the margins; for named
                    // paper kinds it is constructed with no arguments.
                    PageSize ps = _pageSetup.PaperKind != PaperKind.Custom
                                    ? new PageSize()
                                    : new PageSize(rep.PageWidth -
                                                   rep.Margins.Left - rep.Margins.Right,
                                                    rep.PageHeight - rep.Margins.Top -
                                                    rep.Margins.Bottom);

                    ps.Rotate(rep);
                    // CantidadFilasPorPagina starts at 1 and rises to floor(available) / floor(row
                    // height), e.g. 905 / 35 = 25 rows. If the row height truncates to 0, the
                    // division throws, the exception is swallowed, and the count stays at 1.
                    if (INTERVALO_FILAS > 0)
                    {
                        CantidadFilasPorPagina = 1;
                        try
                        {
                            if (HEIGTH_AVAILABLE != null)
                            {
                                ///Verifica si quedan renglones visibles en la hoja
                                int x = (int)(HEIGTH_AVAILABLE) / (int)INTERVALO_FILAS;
                                while (CantidadFilasPorPagina < x)
                                {
                                    CantidadFilasPorPagina++;
                                }
                            }
                        }
                        catch { }
                    }
                    //Revisa si las tablas contenedoras están vacías, para que no aparezca el BorderWidth en la impresión
                    RevisaSiTablasContenedorasEstanVacias(this.ReportTarget.Report);

                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }
        /// <summary>
        /// Creates the top margin band if needed, adds the page header's current controls to it and
        /// gives it the page header's height, so header content prints inside the top margin.
        /// </summary>
        void CopiaPageHeaderATopMargin(float altoPageHeader)
        {
            if (this.ReportTarget.Report.TopMarginBand == null)
            {
                this.ReportTarget.Report.TopMarginBand = new TopMarginBand();
            }
            this.ReportTarget.Report.TopMarginBand.Controls.AddRange(this.ReportTarget.Report.PageHeaderBand.Controls.OfType<XRControl>().ToArray());
            this.ReportTarget.Report.TopMarginBand.HeightF = altoPageHeader;
        }
        /// <summary>
        /// Same as the top-margin copy, for the page footer into the bottom margin; PageFooterBand
        /// must be non-null when this is called.
        /// </summary>
        void CopiaPageFooterABottomMargin(float altoPageFooter)
        {
            if (this.ReportTarget.Report.BottomMarginBand == null)
            {
                this.ReportTarget.Report.BottomMarginBand = new BottomMarginBand();
            }
            this.ReportTarget.Report.BottomMarginBand.Controls.AddRange(this.ReportTarget.Report.PageFooterBand.Controls.OfType<XRControl>().ToArray());
            this.ReportTarget.Report.BottomMarginBand.HeightF = altoPageFooter;
        }
        /// <summary>
        /// Returns the greatest control bottom edge, e.g. controls ending at 30 and 55 give 55; an
        /// empty band gives 0.
        /// </summary>
        private float CalculateRealHeigthBand(Band band)
        {
            float res = 0;
            foreach (XRControl c in band.Controls)
            {
                res = Math.Max(res, c.Bottom);
            }
            return res;
        }
        /// <summary>
        /// Runs the empty-table removal over every band of the report, including margin bands.
        /// </summary>
        private void RevisaSiTablasContenedorasEstanVacias(XtraReportBase reporte)
        {
            BandCollection valueCollection = reporte.Bands;

            foreach (Band band in valueCollection)
            {
                ProcesaBandBorradoTablasVacias(band);
            }
        }
        private void ProcesaBandBorradoTablasVacias(Band band)
        {
            BorraContenedorEnBandSiEstaVacia(band);
        }
        /// <summary>
        /// Busca tablas vacías en la banda para ser removidas de la misma
        /// </summary>
        /// <param name="band"></param>
        private void BorraContenedorEnBandSiEstaVacia(Band band)
        {
            // Considers only tables placed directly in the band, and only those with zero rows.
            // The query is materialized before removal, so changing band.Controls does not disturb
            // the loop.
            var controles = from c in band.Controls.OfType<XRTable>().ToList() where c.Rows.Count == 0 select c;
            foreach (XRControl c in controles.ToList())
            {
                band.Controls.Remove(c);
            }
        }
        /// <summary>
        /// Convenience overload that uses this service's presentation and field-name map with the
        /// report's current page-header and detail bands.
        /// </summary>
        private void CreateColumnsFromPresentation()
        {
            var bndDetail = this.ReportTarget.Report.Bands[BandKind.Detail] as Band;
            var bndPageHeader = this.ReportTarget.Report.Bands[BandKind.PageHeader] as Band;
            CreateColumnsFromPresentation(this.ViewPresentation, this.equivalenciasFieldName, bndPageHeader,
                                            bndDetail);
        }
        /// <summary>
        /// For each qualifying column it adds a header cell and a bound detail label of equal
        /// width, then hands both rows to the band of the given kind. A column named "Fecha" with a
        /// map entry Fecha→FechaAlta binds to FechaAlta; without an entry it binds to "Fecha".
        /// </summary>
        public void CreateColumnsFromPresentation(ControlPresentation presentation,
            Dictionary<string, string> equivalenciasFieldName, Band encabezado, Band detalle)
        {

            Debug.Assert(presentation.Cuadricula != null);
            CuadriculaPresentation griddetails = presentation.Cuadricula as CuadriculaPresentation;
            Debug.Assert(griddetails.Columnas != null);
            IEnumerable<ColumnPresentation> controlesEnPagina = griddetails.Columnas.Where(c => c.IsVisible && !c.Displayed);
            float width = this.PageWidth / controlesEnPagina.Count();
            XRTableRow tableHeaderRow = new XRTableRow();
            XRTableRow tableDetailsRow = new XRTableRow();
            // Header row height is fixed at 15, whatever length the header text has.
            tableHeaderRow.HeightF = 15;


            foreach (ColumnPresentation columnAux in controlesEnPagina)
            {
                CreateColumnHeader(columnAux, tableHeaderRow, width);
                CreateControlInDetail(
                                      columnAux,
                                      columnAux.Name.ToString(),
                                      equivalenciasFieldName.ContainsKey(columnAux.Name.ToString()) ?
                                      equivalenciasFieldName.SingleOrDefault(p => p.Key == columnAux.Name.ToString())
                                               .Value : columnAux.Name.ToString(),
                                      width, tableDetailsRow);
            }

            AgregaEncabezadoDesdePresentacion((BandKind)encabezado.BandKind, tableHeaderRow);                  // PageHeader o ReportHeader
            AgregarDetalleDesdePresentacion((BandKind)detalle.BandKind, tableDetailsRow); // DetailBand
        }
        /// <summary>
        /// Copies margins from ReportTarget, truncating them to int, and adds HeaderTopExtra to the
        /// top margin, e.g. 40 + 20 = 60, which leaves space for the title and page counter.
        /// </summary>
        private void AsignaPreferenciasReporte()
        {
            XtraReport rep = (XtraReport)this.ReportTarget.Report;
            DevExpress.XtraPrinting.XtraPageSettingsBase _pageSetup = (rep).PageSettings;
            if (ReportTarget.Margins != null)
            {
                rep.Margins.Left = (int)ReportTarget.Margins.Left;
                rep.Margins.Right = (int)ReportTarget.Margins.Right;
                rep.Margins.Bottom = (int)ReportTarget.Margins.Bottom;
                rep.Margins.Top = (int)ReportTarget.Margins.Top + ReportTarget.HeaderTopExtra;
            }

            // The default printer is the system's default one and the alternative the first other
            // installed one; with no other printer installed, the default one is used.
            string defaultPrinter = new PrinterSettings().PrinterName;
            string currentPrinter = PrinterPreferences.IsDefaultPrinter ? defaultPrinter : PrinterSettings.InstalledPrinters.Cast<string>().FirstOrDefault(p => p != defaultPrinter) ?? defaultPrinter;
            _pageSetup.PrinterName = currentPrinter;
            // AutoFitToPagesWidth is 1 to fit the content to one page width and 0 to leave the
            // width unscaled.
            rep.PrintingSystem.Document.AutoFitToPagesWidth = PrinterPreferences.AutoFitToPage ? 1 : 0;
            PaperKind paperKind = PaperKind.Custom;
            // The match on the format name is exact and case-sensitive; any other value, including
            // null, leaves the paper kind as Custom.
            switch (PrinterPreferences.Formato)
            {
                case "A4":
                    paperKind = PaperKind.A4;
                    break;
                case "Carta":
                    paperKind = PaperKind.Letter;
                    break;
                case "Legal":
                    paperKind = PaperKind.Legal;
                    break;
                default:
                    break;
            }
            _pageSetup.PaperKind = paperKind;
        }
        /// <summary>
        /// Only a title header is produced, and nothing is added when Title is null or empty.
        /// </summary>
        void CreateHeaderAndFooter()
        {
            if (string.IsNullOrEmpty(this.ReportTarget.Title))
                return;
            CreateTitlePageHeader();
        }
        /// <summary>
        /// fieldName is used as a regular expression, so it matches anywhere in DataMember: "Id"
        /// also matches "ClienteId". Only direct child controls of the band are checked, not
        /// controls nested inside tables.
        /// </summary>
        private bool BandHasControlWithDataField(Band band, string fieldName)
        {
            return (from XRControl c in band.Controls
                    where c.DataBindings.Cast<XRBinding>().Any(b => b.PropertyName == "Text" && Regex.IsMatch(b.DataMember, @fieldName, RegexOptions.IgnoreCase))
                    select c).Any();
        }
        private void CreateTitlePageHeader()
        {
            // A new top margin band is also added to Bands so that it shows up in band lookups by
            // kind.
            if (this.ReportTarget.Report.TopMarginBand == null)
            {
                this.ReportTarget.Report.TopMarginBand = new TopMarginBand()
                {
                    Name = "TopMarginBand1"
                };
                this.ReportTarget.Report.Bands.Add(this.ReportTarget.Report.TopMarginBand);
            }

            XRPanel panelHeader = CreaPanelHeaderOrFooter(this.ReportTarget.Report.TopMarginBand, "PanelHeader", this.ReportTarget.HeaderTopExtra, this.Band1);
            // Shows "current of total" pages, right-aligned in a 100-unit box at the right edge of
            // the printable width, e.g. left 650 when PageWidth is 750.
            XRPageInfo pageNumber = new XRPageInfo()
            {
                PageInfo = PageInfo.NumberOfTotal,
                TextAlignment = TextAlignment.TopRight,
                TextFormatString = ": {0} de {1}",
                WidthF = 100,
                LeftF = this.PageWidth - 100
            };

            this.ReportTarget.Report.TopMarginBand.Controls.Add(pageNumber);

            XRPanel panelForPagesHeader = CreaPanelHeaderOrFooter(this.ReportTarget.Report.Bands[BandKind.PageHeader],
                                                                  "PanelHeader", 0, 0, null);
        }
        private XRPanel CreaPanelHeaderOrFooter(Band targetBand, string panelName, float topPos, Band sourceBand)
        {
            return null;
        }
        private XRPanel CreaPanelHeaderOrFooter(Band targetBand, string panelName, float topPos, float? leftPos, Band sourceBand)
        {
            return CreaPanelHeaderOrFooter(targetBand, panelName, topPos, sourceBand);
        }
        /// <summary>
        /// Detail table at the full printable width, 20 units high, with only a grey bottom border
        /// as the row separator.
        /// </summary>
        private XRTable CreateDetailTable(Band band)
        {
            XRTable xtraTable = new XRTable()
            {
                Borders = DevExpress.XtraPrinting.BorderSide.Bottom,
                BorderColor = Color.FromArgb(128, 128, 128),
                HeightF = 20,
                WidthF = this.PageWidth
            };
            return xtraTable;
        }
        /// <summary>
        /// Crea en la fila de detalle el control enlazado al campo al que pertenece la columna de la grilla
        /// </summary>
        /// <param name="col">La columna a la que pertenece el campo</param>
        /// <param name="controlName">El nombre del control en el reporte</param>
        /// <param name="fieldName">El campo enlazado.</param>
        /// <param name="widthControl">ancho que tiene que asignarle</param>
        /// <param name="tbRow">fila a la que pertenecerá el control</param>
        /// <returns>XRLabel</returns>
        private XRLabel CreateControlInDetail(ColumnPresentation col, string controlName, string fieldName, float widthControl, XRTableRow tbRow)
        {
            // Each data cell has a left border only, so adjacent cells share one divider, and it
            // can grow or shrink to fit wrapped text.
            XRTableCell tableCell = new XRTableCell()
            {
                Borders = BorderSide.Left,
                StylePriority = { UseBorders = false },
                WidthF = widthControl,
                Width = (int)widthControl,
                WordWrap = true
            };
            tableCell.CanGrow = true;
            tableCell.CanShrink = true;
            // The label binds its Text to fieldName with no data source of its own, prints even
            // when the data source is empty, and runs the totalLabel_BeforePrint script before
            // each print.
            XRLabel label = new XRLabel()
            {
                WordWrap = true,
                Scripts = { OnBeforePrint = "totalLabel_BeforePrint" },
                Name = controlName,
                PrintOnEmptyDataSource = true,
                WidthF = widthControl,
                Width = (int)widthControl,
                DataBindings = { new XRBinding("Text", null, fieldName) },
                StylePriority = { UseFont = false, UseForeColor = false, UseBorders = false },
            };
            label.CanGrow = true;
            label.CanShrink = true;
            tableCell.Controls.Add(label);
            tbRow.Cells.Add(tableCell);
            return label;
        }
        /// <summary>
        /// Crea un titulo para la tabla que contene el detalle
        /// </summary>
        /// <param name="columnPresentation">La presentacion de la columna contenida en el detalle</param>
        /// <param name="tableRow">La fila dentro de la tabla que contendrá este titulo</param>
        /// <param name="width">Ancho que ocupará</param>
        private void CreateColumnHeader(ColumnPresentation columnPresentation, XRTableRow tableRow, float width)
        {
            // Header cell width equals the detail cell width, so headers line up above their data
            // columns.
            var header = new XRTableCell
            {
                WidthF = width,
                Width = (int)width,
                Borders = DevExpress.XtraPrinting.BorderSide.Left,
                StylePriority = { UseBorders = false },
                Text = columnPresentation.HeaderText
            };

            tableRow.Cells.Add(header);
        }
        /// <summary>
        /// Obtiene de la pagina del Encabezado si el mismo fue creado.
        /// </summary>
        /// <returns></returns>
        private XRPanel GetPanelOfPageHeader()
        {
            if (this.ReportTarget.Report.PageHeaderBand == null) return null;

            XRPanel pan = null;
            foreach (XRControl c in this.ReportTarget.Report.PageHeaderBand.Controls)
            {
                if (c is XRTable)
                {
                    foreach (XRTableRow rFila in ((XRTable)c).Rows)
                    {
                        foreach (XRControl cx in rFila.Controls)
                        {
                            if (cx is XRTableCell)
                            {
                                foreach (XRTableCell cela in rFila.Cells)
                                {
                                    foreach (XRControl cx2 in cela.Controls)
                                    {
                                        if (cx2 is XRPanel)
                                        {
                                            pan = (XRPanel)cx2;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (cx is XRPanel)
                            {
                                pan = (XRPanel)cx;
                            }
                        }
                    }
                }
            }
            return pan;
        }
        public XRTable GetTableOfPageHeaders()
        {
            if (this.ReportTarget.Report.PageHeaderBand == null) return null;
            // First() throws InvalidOperationException when the band contains no table; null is
            // returned only when the band itself is absent.
            return this.ReportTarget.Report.PageHeaderBand.Controls.OfType<XRTable>().First();
        }
        public XRTable GetTableOfPageHeaders(Band bndPageHeader)
        {
            if (bndPageHeader == null) return null;
            return bndPageHeader.Controls.OfType<XRTable>().First();
        }
        /// <summary>
        /// Returns the last table among the footer band's direct child controls, or null when the
        /// band is absent or holds no table.
        /// </summary>
        public XRTable GetTableOfPageFooter()
        {
            if (this.ReportTarget.Report.FooterBand == null) return null;
            XRTable res = null;
            foreach (XRControl c in this.ReportTarget.Report.FooterBand.Controls)
            {
                if (c is XRTable)
                {
                    res = c as XRTable;
                }
            }
            return res;
        }
        /// <summary>
        /// Same last-table rule, applied to the report footer band.
        /// </summary>
        public XRTable GetTableOfReportFooter()
        {
            if (this.ReportTarget.Report.ReportFooterBand == null) return null;
            XRTable res = null;
            foreach (XRControl c in this.ReportTarget.Report.ReportFooterBand.Controls)
            {
                if (c is XRTable)
                {
                    res = c as XRTable;
                }
            }
            return res;
        }
        /// <summary>
        /// Same last-table rule, applied to the detail band.
        /// </summary>
        public XRTable GetTableDetail()
        {
            if (this.ReportTarget.Report.DetailBand == null) return null;
            XRTable res = null;
            foreach (XRControl c in this.ReportTarget.Report.DetailBand.Controls)
            {
                if (c is XRTable)
                {
                    res = c as XRTable;
                }
            }
            return res;
        }
        /// <summary>
        /// Returns a new cell with default settings; nothing is set up for data.
        /// </summary>
        public XRTableCell CreaCeldaDeDatos()
        {
            XRTableCell res = new XRTableCell();

            return res;
        }
        public XRTableCell CreaCelda()
        {
            XRTableCell res = new XRTableCell();

            return res;
        }
    }
}
