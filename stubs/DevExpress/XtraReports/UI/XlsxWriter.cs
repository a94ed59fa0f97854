// Stand-in for DevExpress XtraReports (not served by any registry): the xlsx export of a laid-out
// report, handed on to NPOI. Each printed row becomes a sheet row, each cell text a cell; page by
// page gives one sheet a page.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraReports.UI
{
    internal static class XlsxWriter
    {
        public static void Write(Stream stream, IList<Page> pages, XlsxExportOptions options)
        {
            var workbook = new XSSFWorkbook();
            var name = string.IsNullOrEmpty(options.SheetName) ? "Sheet" : options.SheetName;
            var byPage = options.ExportMode == XlsxExportMode.SingleFilePageByPage;
            ISheet sheet = null;
            int row = 0;
            for (int p = 0; p < pages.Count; p++)
            {
                if (sheet == null || byPage)
                {
                    sheet = workbook.CreateSheet(byPage ? name + " " + (p + 1) : name);
                    sheet.DisplayGridlines = options.ShowGridLines;
                    row = 0;
                }
                foreach (var line in pages[p].InnerBricks.OfType<PanelBrick>())
                {
                    var sheetRow = sheet.CreateRow(row++);
                    var cells = line.Cells;
                    for (int c = 0; c < cells.Length; c++)
                    {
                        var cell = sheetRow.CreateCell(c);
                        if (options.TextExportMode == TextExportMode.Value
                            && double.TryParse(cells[c], NumberStyles.Number, CultureInfo.CurrentCulture, out var number))
                            cell.SetCellValue(number);
                        else
                            cell.SetCellValue(cells[c]);
                    }
                }
            }
            if (sheet == null) workbook.CreateSheet(name);
            workbook.Write(stream, true);
        }
    }
}
