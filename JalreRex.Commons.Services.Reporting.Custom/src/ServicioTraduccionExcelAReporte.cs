/*
 * Builds the bands and controls of a DevExpress report from the layout drawn on the first
 * worksheet of a SpreadsheetGear workbook. ConvierteDisenioAReporte walks column A for band
 * markers written in braces and takes the rows up to the next marker as that band's content. It
 * trims unused right-hand columns from that content, fills the matching report band, then sets
 * page margins, orientation and paper, and finally places pictures floating on the sheet. Each
 * content range is split along merged-cell boundaries into nested XRTable rows and cells, or laid
 * out as positioned labels when it cannot be split further. Every cell's formula becomes literal
 * text, a data field, an image field, a bracketed expression or mail-merge text, and its
 * alignment, font, borders, colours and number format are copied, with point sizes converted to
 * hundredths of an inch.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Native.Data;
using SpreadsheetGear;
using SpreadsheetGear.Drawing;
using SpreadsheetGear.Shapes;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// One instance converts one worksheet; the table, row and label counters only grow, so
    /// generated control names stay distinct across all bands converted by the same instance.
    /// </summary>
    public class ServicioTraduccionExcelAReporte : ServicioTraduccionBaseAReporte
    {
        /// <summary>
        /// Multiplier applied to every horizontal size and offset after converting from points:
        /// 0.97 for preview and 0.9 for other targets, so a 72-point width becomes 97 or 90
        /// hundredths of an inch.
        /// </summary>
        private Double factorAjusteW;
        /// <summary>
        /// Multiplier for vertical sizes; it is 1 for every target, so 72 points always become
        /// exactly 100 hundredths of an inch.
        /// </summary>
        private Double factorAjusteH;
        /// <summary>
        /// The design sheet; only the workbook's first worksheet is ever read.
        /// </summary>
        private IWorksheet ws;
        /// <summary>
        /// Used only to number generated tables as Table1, Table2 and so on.
        /// </summary>
        private int countTables;
        /// <summary>
        /// Used only to number generated table rows as TableRow1, TableRow2 and so on.
        /// </summary>
        private int countRows;
        /// <summary>
        /// Data source name handed to the display-name lookup and the expression visitor when
        /// resolving bracketed references.
        /// </summary>
        private string nameParametersDatasource;
        /// <summary>
        /// Next value stored in a found band's Tag, in processing order; a marker whose band is
        /// missing from the report does not consume a number.
        /// </summary>
        private int bandNum;

        /// <summary>
        /// The report unit is switched to hundredths of an inch first, because every size computed
        /// later by PointsToWidthHInches and PointsToHeigthHInches is in that unit.
        /// </summary>
        public ServicioTraduccionExcelAReporte(ReportTelrovikBase reportTelrovikBase, IWorkbook wb, ReportTarget reportTarget)
            : base(reportTelrovikBase, reportTarget)
        {
            report.ReportUnit = ReportUnit.HundredthsOfAnInch;
            this.ws = wb.Worksheets[0];
            if (reportTarget == ReportTarget.Preview)
            {
                factorAjusteW = 0.97;
                factorAjusteH = 1;
            }
            else
            {
                factorAjusteW = 0.9;
                factorAjusteH = 1;
            }
            nameParametersDatasource = "Parámetros";

        }

        /// <summary>
        /// Fills every band found in the sheet, then converts page setup, then adds floating
        /// pictures to bands that already hold their cell controls.
        /// </summary>
        internal void ConvierteDisenioAReporte()
        {
            string nameBand;
            IRange rangeBand;

            // Rows above the first marker are never read, since GetBandXls starts at the first
            // marker at or after fromRow.
            int fromRow = 0;
            while (GetBandXls(fromRow, out nameBand, out rangeBand))
            {
                SetContentBand(nameBand, rangeBand);
                // A filled band's range ends on the row before the next marker, so its last row
                // plus one is that marker row; an empty band has no range and the search moves on
                // by a single row. Example: a marker in row 4 with content rows 5 to 9 gives
                // fromRow 10.
                if (rangeBand != null)
                    fromRow = rangeBand.Row + rangeBand.RowCount - 1 + 1;
                else
                    fromRow++;
            }
            ConvierteInfoPagina();
            SetImagesInBands();
        }

        /// <summary>
        /// Each picture shape goes into the band whose content rows contain its top-left cell;
        /// shapes anchored on a marker row or outside every band, and bands absent from the report,
        /// are skipped.
        /// </summary>
        private void SetImagesInBands()
        {
            foreach (SpreadsheetGear.Shapes.IShape shapeaux in ws.Shapes)
            {
                string nameBand;
                IRange rangeBand;
                if (shapeaux.Type == SpreadsheetGear.Shapes.ShapeType.Picture && FindBandWithRow(shapeaux.TopLeftCell.Row, out nameBand, out rangeBand))
                {
                    Band band = GetBandWithName(report, nameBand);
                    if (band == null)
                        continue;
                    XRPictureBox box = new XRPictureBox();
                    box.LeftF = (float)PointsToWidthHInches(shapeaux.Left);
                    // The shape's Top is measured from the top of the sheet, so the top of the
                    // band's first row is subtracted to get an offset inside the band. Example: a
                    // picture 150 points down in a band starting 120 points down gets TopF
                    // 30/72*100, about 41.7.
                    box.TopF = (float)PointsToHeigthHInches(shapeaux.Top) - (float)PointsToHeigthHInches(ws.WindowInfo.RowToPoints(rangeBand.Row));
                    box.HeightF = (float)PointsToHeigthHInches(shapeaux.Height);
                    box.WidthF = (float)PointsToWidthHInches(shapeaux.Width);
                    box.Borders = BorderSide.None;
                    box.Sizing = ImageSizeMode.StretchImage;
                    // The picture is stretched to the converted shape size rather than keeping its
                    // own proportions.
                    box.Image = SpreadsheetGear.Drawing.Image.GetImage(shapeaux.PictureFormat);
                    band.Controls.Add(box);

                }
            }
        }

        /// <summary>
        /// Rescans the markers from the top on every call and returns the first band whose content
        /// rows include row; bands with no content rows never match.
        /// </summary>
        private bool FindBandWithRow(int row, out string nameBand, out IRange rangeBand)
        {
            int findRow = 0;
            while (GetBandXls(findRow, out nameBand, out rangeBand))
            {
                if (rangeBand != null && row >= rangeBand.Row && row <= rangeBand.Row + rangeBand.RowCount - 1)
                {
                    return true;
                }
                findRow = rangeBand != null ? rangeBand.Row + rangeBand.RowCount - 1 + 1 : findRow + 1;
            }
            return false;
        }

        /// <summary>
        /// Margins are converted from points and rounded half away from zero; left and right also
        /// get the width factor. Example: a 54-point margin becomes 75 hundredths, or 73 in preview
        /// (72.75 rounded).
        /// </summary>
        private void ConvierteInfoPagina()
        {
            report.Margins.Top = Convert.ToInt16(Math.Round(PointsToHeigthHInches(ws.PageSetup.TopMargin), MidpointRounding.AwayFromZero));
            report.Margins.Bottom = Convert.ToInt16(Math.Round(PointsToHeigthHInches(ws.PageSetup.BottomMargin), MidpointRounding.AwayFromZero));
            report.Margins.Left = Convert.ToInt16(Math.Round(PointsToWidthHInches(ws.PageSetup.LeftMargin), MidpointRounding.AwayFromZero));
            report.Margins.Right = Convert.ToInt16(Math.Round(PointsToWidthHInches(ws.PageSetup.RightMargin), MidpointRounding.AwayFromZero));
            report.Landscape = ws.PageSetup.Orientation == SpreadsheetGear.PageOrientation.Landscape;

            // A new PrinterSettings describes the default printer, so the paper list offered here
            // depends on the machine running the conversion.
            var printerSettings = new PrinterSettings();

            // The sheet's paper size is matched first by numeric Kind, then by RawKind, then by a
            // paper name equal to the SpreadsheetGear enum name ignoring case, and finally the
            // printer's first paper is taken; with an empty list no paper is set.
            var paperSize = printerSettings.PaperSizes.Cast<System.Drawing.Printing.PaperSize>().FirstOrDefault(pz => (int)pz.Kind == (int)ws.PageSetup.PaperSize);
            if (paperSize == null)
                paperSize = printerSettings.PaperSizes.Cast<System.Drawing.Printing.PaperSize>().FirstOrDefault(pz => pz.RawKind == (int)ws.PageSetup.PaperSize);
            if (paperSize == null)
                paperSize = printerSettings.PaperSizes.Cast<System.Drawing.Printing.PaperSize>().FirstOrDefault(pz => string.Compare(pz.PaperName, ws.PageSetup.PaperSize.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0);
            if (paperSize == null && printerSettings.PaperSizes.Count > 0)
                paperSize = printerSettings.PaperSizes[0];

            if (paperSize != null)
            {
                report.PaperKind = paperSize.Kind;
                report.PaperName = paperSize.PaperName;
                // Only custom paper gets explicit page dimensions; width and height are swapped
                // when the sheet is landscape.
                if (report.PaperKind == PaperKind.Custom)
                {
                    if (!report.Landscape)
                    {
                        report.PageWidth = paperSize.Width;
                        report.PageHeight = paperSize.Height;
                    }
                    else
                    {
                        report.PageWidth = paperSize.Height;
                        report.PageHeight = paperSize.Width;
                    }
                }
            }
            // For Excel output the sheet's own paper size is stored on the report before
            // ResetPageSizeToExportXls is called.
            if (reportTarget == ReportTarget.Excel)
            {
                report.OriginalPaperSize = ws.PageSetup.PaperSize;
                report.ResetPageSizeToExportXls();
            }
        }

        /// <summary>
        /// A band found in the report gets the next sequence number in Tag, controls built from its
        /// range and a height equal to the range height; a marker with no content rows collapses
        /// the band to zero height. An unknown band name only shows a message box, and conversion
        /// carries on with the next marker.
        /// </summary>
        private void SetContentBand(string nameBand, IRange rangeBand)
        {
            Band band = GetBandWithName(report, nameBand);
            if (band != null)
            {
                band.Tag = bandNum++;
                if (rangeBand != null)
                {
                    CreateControlesFromRange(band, rangeBand);
                    // The band height comes from the sheet rows, not from the controls just
                    // created in it.
                    band.HeightF = (float)PointsToHeigthHInches(rangeBand.Height);
                }
                else
                    band.Height = 0;
            }
            else
                MessageBox.Show(String.Format("La banda {0} del diseño no existe en el modelo del reporte", nameBand));
        }

        /// <summary>
        /// Matches case-insensitively among the top-level bands and their sub-bands first, then
        /// recurses into each DetailReportBand, so a top-level match wins over a nested band of the
        /// same name; returns null when nothing matches.
        /// </summary>
        private Band GetBandWithName(XtraReportBase report, string nameBand)
        {
            foreach (Band band in report.Bands)
            {
                if (band.Name.Equals(nameBand, StringComparison.InvariantCultureIgnoreCase))
                    return band;

                foreach (SubBand subBand in band.SubBands)
                {
                    if (subBand.Name.Equals(nameBand, StringComparison.InvariantCultureIgnoreCase))
                        return subBand;
                }
            }

            foreach (Band detailReportBand in report.Bands.Cast<Band>().Where(b => b is DetailReportBand).ToList())
            {
                Band bandResult = GetBandWithName(detailReportBand as DetailReportBand, nameBand);
                if (bandResult != null)
                    return bandResult;
            }

            return null;
        }

        /// <summary>
        /// Computes the first row group (rows bound together by merged cells) and, inside it, the
        /// first column group; if that group is the whole range it cannot be split and becomes
        /// labels, otherwise it becomes a table. Example: unmerged A1:C1 splits off A1 and becomes
        /// a table, while a single merged A1:C2 is one group and becomes labels.
        /// </summary>
        private void CreateControlesFromRange(XRControl inControl, IRange range)
        {
            IRange rangeRows = GetRowInRange(range);
            IRange rangeLeftColumn = GetLeftColumnInRange(rangeRows);
            if (rangeLeftColumn.Row == range.Row && rangeLeftColumn.RowCount == range.RowCount
               && rangeLeftColumn.Column == range.Column && rangeLeftColumn.ColumnCount == range.ColumnCount)
                CreaLabelsFromRange(inControl, range);
            else
                CreateTableFromRange(inControl, range);
        }

        /// <summary>
        /// Peels off the topmost row group as an XRTableRow and, inside it, the leftmost column
        /// group as an XRTableCell, repeating until the row's right edge and then the range's
        /// bottom edge are reached. A table cell covering more than one visible cell recurses
        /// through CreateControlesFromRange, so nested tables or labels end up inside it.
        /// </summary>
        private void CreateTableFromRange(XRControl inControl, IRange rangeForTable)
        {
            IRange rangeRow = rangeForTable;
            XRTable table = new XRTable() { Name = string.Format("Table{0}", ++countTables) };
            inControl.Controls.Add(table);
            table.BeginInit();
            bool salirWhile = false;
            while (!salirWhile)
            {
                IRange rangeInRow = GetRowInRange(rangeRow);
                XRTableRow row = new XRTableRow() { Name = string.Format("TableRow{0}", ++countRows) };
                row.HeightF = (float)PointsToHeigthHInches(rangeInRow.Height);
                table.Rows.Add(row);

                IRange rangeCell = rangeInRow;
                bool salirForEach = false;
                while (!salirForEach)
                {
                    IRange rangeInCell = GetCeldaInRange(rangeCell);
                    XRTableCell cell = new XRTableCell() { Name = string.Format("tableCell{0}", ++CountLabels) };
                    row.Cells.Add(cell);

                    cell.WidthF = (float)PointsToWidthHInches(rangeInCell.Width);
                    if (RangeHasOnlyOneCell(rangeInCell))
                        SetAttributesToControl(cell, rangeInCell);
                    else
                        CreateControlesFromRange(cell, rangeInCell);

                    // The row is finished when this cell's last column equals the row group's last
                    // column; otherwise the remaining columns of the same row group become the
                    // next search area.
                    salirForEach = (rangeInCell.Column + rangeInCell.ColumnCount - 1) == (rangeInRow.Column + rangeInRow.ColumnCount - 1);
                    if (!salirForEach)
                        rangeCell = rangeInRow.Worksheet.Cells[rangeInRow.Row, rangeInCell.Column + rangeInCell.ColumnCount,
                            rangeInRow.Row + rangeInRow.RowCount - 1, rangeInRow.Column + rangeInRow.ColumnCount - 1];
                }

                // Likewise the table is finished when this row group's last row equals the range's
                // last row; otherwise the rows below it, across the full range width, are searched
                // next.
                salirWhile = (rangeInRow.Row + rangeInRow.RowCount - 1) == (rangeForTable.Row + rangeForTable.RowCount - 1);
                if (!salirWhile)
                    rangeRow = rangeForTable.Worksheet.Cells[rangeInRow.Row + rangeInRow.RowCount, rangeForTable.Column,
                        rangeForTable.Row + rangeForTable.RowCount - 1, rangeForTable.Column + rangeForTable.ColumnCount - 1];

            }
            table.AdjustSize();
            table.EndInit();
        }

        /// <summary>
        /// Creates one label per visible cell, skipping cells hidden inside a merge area, at
        /// offsets from the range's top-left: Left is the width of the first row's columns before
        /// the cell and Top the height of the first column's rows above it. Example: for C3 in
        /// range A1:D4, Left is the width of A1:B1 and Top the height of A1:A2.
        /// </summary>
        private void CreaLabelsFromRange(XRControl parentControl, IRange range)
        {
            foreach (IRange cell in range.Cast<IRange>().Where(c => !c.MergeCells || c.EntireMergeArea.Row == c.Row && c.EntireMergeArea.Column == c.Column))
            {
                XRLabel label = new XRLabel() { Name = string.Format("Label{0}", ++CountLabels) };
                parentControl.Controls.Add(label);

                IRange rangeSizeLabel = cell;
                // A merged cell sizes its label from the whole merge area.
                if (cell.MergeCells)
                    rangeSizeLabel = cell.EntireMergeArea;

                IRange rangePos = null;
                if (cell.Column != range.Column)
                    rangePos = ws.Cells[range.Row, range.Column, range.Row, cell.Column - 1];
                label.LeftF = (float)PointsToWidthHInches(rangePos != null ? rangePos.Width : 0);
                label.WidthF = (float)PointsToWidthHInches(rangeSizeLabel.Width);

                rangePos = null;
                if (cell.Row != range.Row)
                    rangePos = ws.Cells[range.Row, range.Column, cell.Row - 1, range.Column];
                label.TopF = (float)PointsToHeigthHInches(rangePos != null ? rangePos.Height : 0);
                label.HeightF = (float)PointsToHeigthHInches(rangeSizeLabel.Height);

                SetAttributesToControl(label, cell);

            }
        }

        /// <summary>
        /// Configures one label or table cell from a sheet cell. BeforeProcessCell is raised before
        /// the formula is read, so a handler that changes the cell changes what is classified and
        /// copied; the formula text, not the displayed value, decides the content type.
        /// </summary>
        private void SetAttributesToControl(XRLabel control, IRange cell)
        {
            OnBeforeProcessCell(new BeforeProcessCellEventArgs(report, cell));
            string realExpression;
            string cellValue = cell.Formula;
            control.Padding = new PaddingInfo(1, 1, 0, 0);
            // The control's band lets mail-merge field names be shortened against the report's
            // data member.
            CellContentType cellContentType = GetCellContentType(control.Band, cellValue, out realExpression);
            switch (cellContentType)
            {
                case CellContentType.Label:
                    control.Text = realExpression;
                    break;
                // An image field is shown by a zoomed picture box inset 2 units on each side
                // inside the label, bound to the resolved data member, while the label itself gets
                // no text.
                case CellContentType.Image:
                    XRPictureBox pictureBox = new XRPictureBox();
                    pictureBox.DataBindings.Add(new XRBinding("Image", null, realExpression));
                    pictureBox.LeftF = 2;
                    pictureBox.TopF = 2;
                    pictureBox.HeightF = control.HeightF - 4;
                    pictureBox.WidthF = control.WidthF - 4;
                    pictureBox.Borders = BorderSide.None;
                    pictureBox.Sizing = ImageSizeMode.ZoomImage;
                    control.Controls.Add(pictureBox);
                    break;
                // A dotted name whose first segment is Parameters, in any case, binds to the
                // report parameter named by the last segment, so Parameters.Start binds to
                // parameter Start; every other name binds Text to the data member.
                case CellContentType.Field:
                    string nameParameters = null;
                    if (realExpression.IndexOf('.') >= 0)
                        nameParameters = realExpression.Substring(0, realExpression.IndexOf('.'));
                    if (nameParameters != null &&
                        string.Compare(nameParameters, "Parameters", true, CultureInfo.InvariantCulture) == 0)
                    {
                        string nameParametersReal = realExpression.Substring(realExpression.LastIndexOf('.') + 1);
                        control.DataBindings.Add(new XRBinding(report.Parameters[nameParametersReal], "Text", ""));
                    }
                    else
                        control.DataBindings.Add(new XRBinding("Text", null, realExpression));
                    break;
                case CellContentType.Expression:
                    CreateBindingForExpression(control, realExpression, FormatStringExcelToReport(cell.NumberFormatType, cell.NumberFormat));
                    break;
                case CellContentType.MailMerge:
                    control.Text = realExpression;
                    break;
            }
            // Labels never widen to fit; they may grow vertically only for wrapped text or
            // justified alignment.
            control.AutoWidth = false;
            control.CanGrow = false;
            if (cell.WrapText)
                control.CanGrow = true;

            // Vertical Center and Bottom map directly, and any other vertical value, Top included,
            // uses the top alignments; horizontal values other than Center, Right and Justify fall
            // back to Left, and Justify also enables growth.
            switch (cell.VerticalAlignment)
            {
                case VAlign.Center:
                    switch (cell.HorizontalAlignment)
                    {
                        case HAlign.Center:
                            control.TextAlignment = TextAlignment.MiddleCenter;
                            break;
                        case HAlign.Right:
                            control.TextAlignment = TextAlignment.MiddleRight;
                            break;
                        case HAlign.Justify:
                            control.TextAlignment = TextAlignment.MiddleJustify;
                            control.CanGrow = true;
                            break;
                        default:
                            control.TextAlignment = TextAlignment.MiddleLeft;
                            break;
                    }
                    break;
                case VAlign.Bottom:
                    switch (cell.HorizontalAlignment)
                    {
                        case HAlign.Center:
                            control.TextAlignment = TextAlignment.BottomCenter;
                            break;
                        case HAlign.Right:
                            control.TextAlignment = TextAlignment.BottomRight;
                            break;
                        case HAlign.Justify:
                            control.TextAlignment = TextAlignment.BottomJustify;
                            control.CanGrow = true;
                            break;
                        default:
                            control.TextAlignment = TextAlignment.BottomLeft;
                            break;
                    }
                    break;
                default:
                    switch (cell.HorizontalAlignment)
                    {
                        case HAlign.Center:
                            control.TextAlignment = TextAlignment.TopCenter;
                            break;
                        case HAlign.Right:
                            control.TextAlignment = TextAlignment.TopRight;
                            break;
                        case HAlign.Justify:
                            control.TextAlignment = TextAlignment.TopJustify;
                            control.CanGrow = true;
                            break;
                        default:
                            control.TextAlignment = TextAlignment.TopLeft;
                            break;
                    }
                    break;
            }

            FontStyle fontStyle = FontStyle.Regular;
            if (cell.Font.Bold)
                fontStyle |= FontStyle.Bold;
            if (cell.Font.Italic)
                fontStyle |= FontStyle.Italic;
            if (cell.Font.Underline != UnderlineStyle.None)
                fontStyle |= FontStyle.Underline;
            if (cell.Font.Strikethrough)
                fontStyle |= FontStyle.Strikeout;
            // When exporting to Excel, a label that can grow gets a font one point larger than the
            // sheet font.
            float fontSize = (float)cell.Font.Size;
            if (reportTarget == ReportTarget.Excel && control.CanGrow)
                fontSize++;
            System.Drawing.Font font = new System.Drawing.Font(cell.Font.Name, fontSize, fontStyle);
            control.Font = font;

            // Dash style and width are taken from the left border only and apply to every drawn
            // side; each edge whose line style is not None adds its side to the existing Borders
            // value.
            control.BorderDashStyle = BorderExcelToReportStyle(cell.Borders[BordersIndex.EdgeLeft].LineStyle);
            control.BorderWidth = BorderExcelToReportWidht(cell.Borders[BordersIndex.EdgeLeft].Weight);
            if (cell.Borders[BordersIndex.EdgeLeft].LineStyle != LineStyle.None)
                control.Borders = control.Borders | BorderSide.Left;
            if (cell.Borders[BordersIndex.EdgeRight].LineStyle != LineStyle.None)
                control.Borders = control.Borders | BorderSide.Right;
            if (cell.Borders[BordersIndex.EdgeTop].LineStyle != LineStyle.None)
                control.Borders = control.Borders | BorderSide.Top;
            if (cell.Borders[BordersIndex.EdgeBottom].LineStyle != LineStyle.None)
                control.Borders = control.Borders | BorderSide.Bottom;

            control.ForeColor = System.Drawing.Color.FromArgb(cell.Font.Color.ToArgb());
            control.BackColor = System.Drawing.Color.FromArgb(cell.Interior.Color.ToArgb());

            // Only a Text data binding receives the converted format; an empty result, as for
            // General, leaves the binding's format untouched.
            XRBinding binding = control.DataBindings["Text"];
            if (binding != null)
            {
                string formatPropertie = FormatStringExcelToReport(cell.NumberFormatType, cell.NumberFormat);
                if (!String.IsNullOrEmpty(formatPropertie))
                {
                    binding.FormatString = formatPropertie;
                }
            }
            // The raw Excel format is copied for xlsx export unless it contains a percent sign
            // outside quotes. Example: 0.00 and 0"%" are copied, 0.00% is not.
            if (cell.NumberFormat.IndexOf("%", StringComparison.InvariantCultureIgnoreCase) < 0 || cell.NumberFormat.IndexOf("\"%\"", StringComparison.InvariantCultureIgnoreCase) >= 0)
                control.XlsxFormatString = cell.NumberFormat;

        }

        /// <summary>
        /// Turns an Excel number format into a composite format string; General gives an empty
        /// string. For dates only the section before the first ';' is used, its '/' or '-' parts
        /// are reordered to follow the current culture's short date pattern, and Excel's lowercase
        /// m becomes .NET month M. Example: mm/dd/yyyy under a dd/MM/yyyy culture gives
        /// {0:dd/MM/yyyy}.
        /// </summary>
        private string FormatStringExcelToReport(NumberFormatType numberFormatType, string excelFormat)
        {
            if (String.Compare(excelFormat, "General", true, CultureInfo.InvariantCulture) == 0)
                return "";
            if (numberFormatType == NumberFormatType.Date || numberFormatType == NumberFormatType.DateTime)
            {
                if (excelFormat.IndexOf(';') >= 0)
                    excelFormat = excelFormat.Substring(0, excelFormat.IndexOf(';'));
                string[] sep = null;
                if (excelFormat.IndexOf('/') >= 0)
                    sep = excelFormat.Split('/');
                else if (excelFormat.IndexOf('-') >= 0)
                    sep = excelFormat.Split('-');
                if (sep != null)
                {
                    // Each culture part is matched by its first letter against the sheet parts; a
                    // culture part with no matching sheet part contributes nothing to the result.
                    string[] sysParts = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Split('/');
                    var lstFormat = new List<string>();
                    foreach (string parteSys in sysParts)
                    {
                        // When several format parts contain the same letter the first one is used.
                        string es = sep.FirstOrDefault(p => p.IndexOf(parteSys.Substring(0, 1), StringComparison.CurrentCultureIgnoreCase) >= 0);
                        if (es != null)
                            lstFormat.Add(es);
                    }
                    excelFormat = (string.Join((excelFormat.IndexOf('/') >= 0 ? "/" : "-"), lstFormat.ToArray())).Replace('m', 'M');
                }
            }
            // Other formats pass through inside {0:...}, so #,##0.00 becomes {0:#,##0.00}.
            if (String.IsNullOrEmpty(excelFormat))
                return excelFormat;
            else
                return "{0:" + excelFormat + "}";
        }

        /// <summary>
        /// Hairline and Thin give width 1, Medium and Thick give 2, and any other weight gives 1.
        /// </summary>
        private int BorderExcelToReportWidht(BorderWeight borderWeight)
        {
            switch (borderWeight)
            {
                case BorderWeight.Hairline:
                case BorderWeight.Thin:
                    return 1;
                case BorderWeight.Medium:
                case BorderWeight.Thick:
                    return 2;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// SlantDashDot is drawn as DashDot, and any style not listed, None included, becomes
        /// Solid.
        /// </summary>
        private BorderDashStyle BorderExcelToReportStyle(LineStyle lineStyle)
        {
            switch (lineStyle)
            {
                case LineStyle.DashDot:
                    return BorderDashStyle.DashDot;
                case LineStyle.Dash:
                    return BorderDashStyle.Dash;
                case LineStyle.Dot:
                    return BorderDashStyle.Dot;
                case LineStyle.DashDotDot:
                    return BorderDashStyle.DashDotDot;
                case LineStyle.Double:
                    return BorderDashStyle.Double;
                case LineStyle.Continuous:
                    return BorderDashStyle.Solid;
                case LineStyle.SlantDashDot:
                    return BorderDashStyle.DashDot;
                default:
                    return BorderDashStyle.Solid;
            }
        }

        /// <summary>
        /// Raised synchronously with the report and the cell before each control is configured from
        /// that cell.
        /// </summary>
        public event EventHandler<BeforeProcessCellEventArgs> BeforeProcessCell;
        void OnBeforeProcessCell(BeforeProcessCellEventArgs args)
        {
            if (BeforeProcessCell != null)
                BeforeProcessCell(this, args);
        }

        /// <summary>
        /// Checks run in order: a single bracketed name [x] resolved through the display-name
        /// lookup (Image or Field, or Label when unresolved), then [=...] expressions, then any
        /// text holding both brackets as mail merge. Everything else, including null, empty or
        /// one-character content, is a Label carrying the content untouched.
        /// </summary>
        internal CellContentType GetCellContentType(Band band, string cellContent, out string realExpression)
        {
            if (!String.IsNullOrEmpty(cellContent))
            {
                string tmpContent = cellContent.Trim();
                if (tmpContent.Length > 1)
                {
                    // Requires exactly one '[', at the start and not followed by '=', and a ']' at
                    // the end; [=Total] is left to BuscaExpression and text such as [a] and [b] to
                    // mail merge.
                    if (tmpContent.Count(ch => ch == '[') == 1 && tmpContent[0] == '[' && tmpContent[1] != '=' &&
                        tmpContent[tmpContent.Length - 1] == ']')
                    {
                        realExpression = RealNameExpressionStringVisitor.GetDataMemberFromDisplayName(report,
                            nameParametersDatasource, "", tmpContent.Replace("[", "").Replace("]", ""));
                        if (realExpression == null)
                        {
                            // An unresolved name keeps the original untrimmed text, so it prints
                            // literally with its brackets.
                            realExpression = cellContent;
                            return CellContentType.Label;
                        }
                        if (RealNameExpressionStringVisitor.GetDataTypeFromDataMember(report, realExpression) ==
                            typeof(System.Drawing.Image))
                            return CellContentType.Image;
                        return CellContentType.Field;
                    }
                }
                string expression;
                if (BuscaExpression(report, nameParametersDatasource, tmpContent, out expression))
                {
                    realExpression = expression;
                    return CellContentType.Expression;
                }

                if (tmpContent.Contains("[") && tmpContent.Contains("]"))
                {
                    realExpression = tmpContent;
                    // Each embedded field first gets its trimmed name as display name; a name
                    // without a dot that the data context resolves against the report's data
                    // member is replaced by a calculated field created for it, and the text is
                    // then rebuilt from the prepared field strings.
                    var mailMergeFieldInfosCalculator = PlainTextMailMergeFieldInfosCalculator.Instance;
                    var mailMergeFieldInfos = mailMergeFieldInfosCalculator.CalcMailMergeFieldInfos(realExpression);

                    var tmpDisplayStrings = new Collection<string>();
                    foreach (var info in mailMergeFieldInfos)
                    {
                        info.DisplayName = info.TrimmedFieldName;

                        if (band != null)
                        {
                            if (info.DisplayName.IndexOf(".") < 0)
                            {
                                string memberName = null;
                                using (var context = new XRDataContext(report.CalculatedFields, true))
                                    memberName = context.GetDataMemberFromDisplayName(report.DataSource, report.DataMember, info.DisplayName);
                                if (memberName != null)
                                {
                                    CalculatedField field = CreateCalculateFieldToResolveProperty(report.DataMember, info.DisplayName);
                                    info.DisplayName = field.Name;
                                }
                            }
                        }

                        string source = null;
                        if (info.DisplayName.IndexOf('.') >= 0)
                            source = info.DisplayName.Substring(0, info.DisplayName.IndexOf('.'));
                        // A leading source equal to the report's DataMember is dropped: with
                        // DataMember Orders, Orders.Total becomes Total while Customers.Name keeps
                        // its prefix.
                        if (String.Compare(source, band.Report.DataMember, StringComparison.InvariantCultureIgnoreCase) == 0)
                            info.DisplayName = info.DisplayName.Substring(info.DisplayName.IndexOf('.') + 1);
                        tmpDisplayStrings.Add(mailMergeFieldInfosCalculator.PrepareString(info.ToString()));
                    }
                    realExpression = EmbeddedFieldsHelper.AssembleStringFromEmbeddedFields(realExpression, mailMergeFieldInfos, tmpDisplayStrings);
                    return CellContentType.MailMerge;
                }

            }


            realExpression = cellContent;
            return CellContentType.Label;
        }

        /// <summary>
        /// Cuts the two leading characters and the closing bracket, parses the rest as a criteria
        /// expression, rewrites it with RealNameExpressionStringVisitor and turns it back into
        /// text. Example: [=[Price] * 2] yields [Price] * 2 before rewriting. Returns true for any
        /// such text even when parsing yields null; parse errors are not caught here.
        /// </summary>
        internal static bool BuscaExpression(XtraReport report, string parametersDatasourceName, string tmpContent, out string expression)
        {
            expression = null;
            if (tmpContent.Length > 1 && tmpContent[0] == '[' && tmpContent[1] == '='
                && tmpContent[tmpContent.Length - 1] == ']')
            {
                expression = tmpContent.Substring(2, tmpContent.Length - 3);
                CriteriaOperator criteria = CriteriaOperator.Parse(expression);
                if (criteria != null)
                {
                    criteria = criteria.Accept(new RealNameExpressionStringVisitor(report, parametersDatasourceName));
                    expression = CriteriaOperator.ToString(criteria);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Divides by 72 points per inch, multiplies by 100 and applies the width factor. Example:
        /// 144 points give 200, then 194 in preview and 180 otherwise.
        /// </summary>
        double PointsToWidthHInches(double points)
        {
            return points / 72 * 100 * factorAjusteW;
        }

        /// <summary>
        /// Same conversion for heights with factorAjusteH, so 36 points give 50.
        /// </summary>
        double PointsToHeigthHInches(double points)
        {
            return points / 72 * 100 * factorAjusteH;
        }

        /// <summary>
        /// Counts cells that are unmerged or the top-left of their merge area; true when exactly
        /// one counts, as for a single cell or a merged A1:B2, where only A1 counts.
        /// </summary>
        private bool RangeHasOnlyOneCell(IRange range)
        {
            return range.Cast<IRange>().Count(c => !c.MergeCells || c.EntireMergeArea.Row == c.Row && c.EntireMergeArea.Column == c.Column) == 1;
        }

        /// <summary>
        /// Finds the leftmost indivisible column group of a row group by repeatedly removing the
        /// rightmost column group until nothing more can be split; a range spanning more than one
        /// row group is returned whole. Example: in A1:D1 with B1:C1 merged, D1 is cut first, then
        /// B1:C1, leaving A1.
        /// </summary>
        private IRange GetCeldaInRange(IRange range)
        {
            IRange rangeRows = GetRowInRange(range);
            if (!IsSameRange(range, rangeRows))
                return range;

            IRange rightColumn = GetRightColumnInRange(range);
            if (IsSameRange(range, rightColumn))
                return range;

            IRange rangeResult = range.Worksheet.Cells[range.Row, range.Column,
                range.Row + range.RowCount - 1, rightColumn.Column - 1];
            return GetCeldaInRange(rangeResult);
        }

        private bool IsSameRange(IRange range1, IRange range2)
        {
            return range1.Row == range2.Row && range1.RowCount == range2.RowCount &&
                 range1.Column == range2.Column && range1.ColumnCount == range2.ColumnCount;
        }

        /// <summary>
        /// Starts at the last column and walks down the rows; whenever a merge area begins further
        /// left, the left boundary moves there and the walk restarts from the top row, so no merge
        /// area is cut. Example: in A1:C2 with B2:C2 merged, the boundary moves from C to B, giving
        /// B1:C2.
        /// </summary>
        private IRange GetRightColumnInRange(IRange range)
        {
            bool salirWhile = false;
            int cumnaInit = range.ColumnCount - 1;
            int rowInit = 0;
            int iMax = range.Column + range.ColumnCount - 1;
            while (!salirWhile)
            {
                IRange rangeRow = range[rowInit, cumnaInit];
                if (rangeRow.MergeCells)
                    rangeRow = rangeRow.EntireMergeArea;

                if (rangeRow.Column < iMax)
                {
                    iMax = rangeRow.Column;
                    cumnaInit = iMax - range.Column;
                    rowInit = 0;
                }
                else
                {
                    rowInit += rangeRow.RowCount;
                    if (rowInit >= range.RowCount)
                    {
                        salirWhile = true;
                        return range.Worksheet.Cells[range.Row, iMax,
                                range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1];

                    }
                }
            }
            return range;

        }

        /// <summary>
        /// The right boundary starts at the first column and moves to the right edge of any merge
        /// area met while walking down, restarting from the top each time; a merge area reaching
        /// past the range is clamped to its last column and ends the walk. Example: in A1:C2 with
        /// A2:B2 merged, the result is A1:B2.
        /// </summary>
        private IRange GetLeftColumnInRange(IRange range)
        {
            bool salirWhile = false;
            int cumnaInit = 0;
            int rowInit = 0;
            int iMax = range.Column;
            while (!salirWhile)
            {
                IRange rangeRow = range[rowInit, cumnaInit];
                if (rangeRow.MergeCells)
                    rangeRow = rangeRow.EntireMergeArea;

                if (rangeRow.Column + rangeRow.ColumnCount - 1 > iMax)
                {
                    iMax = rangeRow.Column + rangeRow.ColumnCount - 1;
                    if (iMax > range.Column + range.ColumnCount - 1)
                    {
                        iMax = range.Column + range.ColumnCount - 1;
                        rowInit = range.RowCount - 1;
                    }
                    else
                    {
                        cumnaInit = iMax - range.Column;
                        rowInit = 0;
                        continue;
                    }
                }
                rowInit += rangeRow.RowCount;
                if (rowInit >= range.RowCount)
                {
                    salirWhile = true;
                    return range.Worksheet.Cells[range.Row, range.Column,
                            range.Row + range.RowCount - 1, iMax];
                }

            }
            return range;
        }

        /// <summary>
        /// The bottom boundary starts at the first row and grows to the bottom of any merge area
        /// met while walking across, restarting at column A of the new bottom row; a merge area
        /// reaching past the range is clamped and ends the walk. Example: in A1:C3 with B1:B2
        /// merged, the result is A1:C2.
        /// </summary>
        private IRange GetRowInRange(IRange range)
        {
            bool salirWhile = false;
            int cumnaInit = 0;
            int rowInit = 0;
            int iMax = range.Row;
            while (!salirWhile)
            {
                IRange rangeRow = range.Cells[rowInit, cumnaInit];
                if (rangeRow.MergeCells)
                    rangeRow = rangeRow.EntireMergeArea;

                if (rangeRow.Row + rangeRow.RowCount - 1 > iMax)
                {
                    iMax = rangeRow.Row + rangeRow.RowCount - 1;
                    if (iMax > range.Row + range.RowCount - 1)
                    {
                        iMax = range.Row + range.RowCount - 1;
                        cumnaInit = range.ColumnCount - 1;
                    }
                    else
                    {
                        rowInit = iMax - range.Row;
                        cumnaInit = 0;
                        continue;
                    }
                }
                cumnaInit += rangeRow.ColumnCount;
                if (cumnaInit >= range.ColumnCount)
                {
                    salirWhile = true;
                    return range.Worksheet.Cells[range.Row, range.Column,
                            iMax, range.Column + range.ColumnCount - 1];
                }

            }
            return range;
        }

        /// <summary>
        /// Content rows run from the row after the marker to the row before the next marker, or to
        /// the last used row, across column A and the used width, then are trimmed on the right.
        /// Two adjacent markers give true with a null range. Example: markers in rows 2 and 7 give
        /// content rows 3 to 6.
        /// </summary>
        private bool GetBandXls(int fromRow, out string nameBand, out IRange rangeBand)
        {
            rangeBand = null;
            int inRow, rowInBandMax, rowInBandMin;
            if (GetNextRowBand(fromRow, out inRow, out nameBand))
            {
                rowInBandMin = inRow + 1;
                string siguienteBanda;
                if (GetNextRowBand(inRow + 1, out inRow, out siguienteBanda))
                    rowInBandMax = inRow - 1;
                else
                    rowInBandMax = ws.UsedRange.Row + ws.UsedRange.RowCount - 1;
                if (rowInBandMax >= rowInBandMin)
                {
                    rangeBand = ws.Cells[rowInBandMin, 0, rowInBandMax, ws.UsedRange.ColumnCount - 1];
                    rangeBand = BuscaMinRange(rangeBand);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans columns from the last one leftwards, each from its bottom row upwards, until a
        /// cell, or its merge area, has a non-empty formula; all rows are kept. With no content at
        /// all one column remains. Example: A3:H6 whose rightmost text is in D4 becomes A3:D6.
        /// </summary>
        private IRange BuscaMinRange(IRange range)
        {
            bool encontrado = false;
            int liMin = range.ColumnCount;
            do
            {
                IRange tmpRangeBand = range.Rows[0, liMin - 1, range.RowCount - 1, liMin - 1];
                int ljMin = tmpRangeBand.RowCount;
                do
                {
                    IRange cell = tmpRangeBand[ljMin - 1, 0];
                    if (cell.MergeCells)
                        cell = cell.EntireMergeArea;
                    if (!String.IsNullOrEmpty(cell.Formula))
                    {
                        encontrado = true;
                    }
                    else
                        ljMin--;
                } while (ljMin > 0 && !encontrado);
                if (!encontrado)
                    liMin--;
            } while (liMin > 0 && !encontrado);
            return range[0, 0, Math.Max(range.RowCount - 1, 0), Math.Max(liMin - 1, 0)];
        }

        /// <summary>
        /// Scans column A downward from fromRow and returns the first marker's row and its name
        /// with every brace removed.
        /// </summary>
        private bool GetNextRowBand(int fromRow, out int inRow, out string nameBand)
        {
            bool encontrado = false;
            nameBand = null;
            inRow = 0;

            // Scanning stops one row past the used range's last row index; a fromRow already past
            // that bound ends the scan without a marker.
            while (!encontrado && fromRow <= ws.UsedRange.Row + ws.UsedRange.RowCount)
            {
                // The displayed text of the cell is tested, so a formula that shows braced text
                // also counts as a marker.
                nameBand = ws.Cells[fromRow, 0].Text;
                encontrado = IsBand(nameBand);
                if (encontrado)
                {
                    inRow = fromRow;
                    // Every brace is removed, not only the outer pair, so {Detail} gives Detail.
                    nameBand = nameBand.Replace("{", "");
                    nameBand = nameBand.Replace("}", "");
                }
                fromRow++;
            }
            return encontrado;
        }

        /// <summary>
        /// A marker is text that, after trimming, starts with '{' and ends with '}'; {} also
        /// qualifies and yields an empty band name.
        /// </summary>
        private bool IsBand(string cellValue)
        {
            string tmpValue = cellValue.Trim();
            return (!string.IsNullOrEmpty(tmpValue) && tmpValue[0] == '{' && tmpValue[tmpValue.Length - 1] == '}');
        }
    }
}
