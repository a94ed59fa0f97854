// Stand-in for DevExpress XtraReports (not served by any registry): the xlsx export of a laid-out
// report, handed on to ClosedXML. Each printed row becomes a sheet row, each cell text a cell;
// page by page gives one sheet a page.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal static class XlsxWriter
    {
        public static void Write(Stream stream, IList<Page> pages, XlsxExportOptions options)
        {
            using (var workbook = new XLWorkbook())
            {
                var name = string.IsNullOrEmpty(options.SheetName) ? "Sheet" : options.SheetName;
                var byPage = options.ExportMode == XlsxExportMode.SingleFilePageByPage;
                IXLWorksheet sheet = null;
                int row = 0;
                for (int p = 0; p < pages.Count; p++)
                {
                    if (sheet == null || byPage)
                    {
                        sheet = workbook.Worksheets.Add(byPage ? name + " " + (p + 1) : name);
                        sheet.ShowGridLines = options.ShowGridLines;
                        row = 0;
                    }
                    foreach (var line in pages[p].InnerBricks.OfType<PanelBrick>())
                    {
                        row++;
                        var cells = line.Cells;
                        for (int c = 0; c < cells.Length; c++)
                        {
                            if (options.TextExportMode == TextExportMode.Value
                                && decimal.TryParse(cells[c], NumberStyles.Number, CultureInfo.CurrentCulture, out var number))
                                sheet.Cell(row, c + 1).Value = number;
                            else
                                sheet.Cell(row, c + 1).Value = cells[c];
                        }
                    }
                }
                if (sheet == null) workbook.Worksheets.Add(name);
                workbook.SaveAs(stream);
            }
        }
    }
}
