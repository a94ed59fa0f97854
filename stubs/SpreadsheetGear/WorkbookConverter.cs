// Stand-in for SpreadsheetGear: saving an .xls workbook as .xlsx (or the reverse) copies it into a
// new NPOI workbook of the other kind: sheets, cell values and formulas, formats (number format,
// alignment, borders, fill, font), column widths, row heights, merged areas, comments, pictures,
// print setup and the active sheet. Sheet protection is not carried, since its password can't be
// read back.
using System.Collections.Generic;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace SpreadsheetGear
{
    static class WorkbookConverter
    {
        public static NPOI.SS.UserModel.IWorkbook Convert(NPOI.SS.UserModel.IWorkbook source, bool toXls)
        {
            NPOI.SS.UserModel.IWorkbook target = toXls ? (NPOI.SS.UserModel.IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var styles = new Dictionary<short, ICellStyle>();
            for (var i = 0; i < source.NumberOfSheets; i++)
            {
                var from = source.GetSheetAt(i);
                var to = target.CreateSheet(from.SheetName);
                var lastColumn = 0;
                foreach (IRow row in from)
                {
                    var copy = to.CreateRow(row.RowNum);
                    copy.Height = row.Height;
                    foreach (var cell in row.Cells)
                    {
                        lastColumn = System.Math.Max(lastColumn, cell.ColumnIndex);
                        var newCell = copy.CreateCell(cell.ColumnIndex);
                        if (!styles.TryGetValue(cell.CellStyle.Index, out var style))
                            styles[cell.CellStyle.Index] = style = CopyStyle(source, cell.CellStyle, target);
                        newCell.CellStyle = style;
                        // Error and blank cells get no value here, so an error becomes an empty
                        // styled cell, where SpreadsheetGear keeps the error value.
                        switch (cell.CellType)
                        {
                            case CellType.Formula: newCell.SetCellFormula(cell.CellFormula); break;
                            case CellType.Numeric: newCell.SetCellValue(cell.NumericCellValue); break;
                            case CellType.String: newCell.SetCellValue(cell.StringCellValue); break;
                            case CellType.Boolean: newCell.SetCellValue(cell.BooleanCellValue); break;
                        }
                    }
                }
                // Only columns up to the last one holding a cell keep their width; later columns
                // fall back to the default width.
                for (var c = 0; c <= lastColumn; c++)
                    to.SetColumnWidth(c, from.GetColumnWidth(c));
                foreach (var area in from.MergedRegions)
                    to.AddMergedRegion(new CellRangeAddress(area.FirstRow, area.LastRow, area.FirstColumn, area.LastColumn));
                foreach (var margin in new[] { MarginType.TopMargin, MarginType.BottomMargin, MarginType.LeftMargin, MarginType.RightMargin })
                    to.SetMargin(margin, from.GetMargin(margin));
                to.PrintSetup.Landscape = from.PrintSetup.Landscape;
                to.PrintSetup.PaperSize = from.PrintSetup.PaperSize;
                CopyDrawings(source, from, target, to);
            }
            if (target.NumberOfSheets > 0)
                target.SetActiveSheet(source.ActiveSheetIndex);
            return target;
        }

        static void CopyDrawings(NPOI.SS.UserModel.IWorkbook source, ISheet from, NPOI.SS.UserModel.IWorkbook target, ISheet to)
        {
            var helper = target.GetCreationHelper();
            var comments = from.GetCellComments().Values.ToList();
            var pictures = new Shapes.ShapeCollection(new Worksheet(new Workbook(source, null), from)).Select(s => (Shapes.Shape)s).ToList();
            if (comments.Count == 0 && pictures.Count == 0)
                return;
            var drawing = to.CreateDrawingPatriarch();
            foreach (var comment in comments)
            {
                var anchor = helper.CreateClientAnchor();
                // The comment box here always spans two columns and three rows beside its cell,
                // whatever size it had before.
                anchor.Col1 = comment.Column + 1;
                anchor.Row1 = comment.Row;
                anchor.Col2 = comment.Column + 3;
                anchor.Row2 = comment.Row + 3;
                var copy = drawing.CreateCellComment(anchor);
                copy.String = helper.CreateRichTextString(comment.String?.String ?? string.Empty);
                var row = to.GetRow(comment.Row) ?? to.CreateRow(comment.Row);
                (row.GetCell(comment.Column) ?? row.CreateCell(comment.Column)).CellComment = copy;
            }
            foreach (var picture in pictures)
            {
                var anchor = helper.CreateClientAnchor();
                anchor.Col1 = picture.Anchor.Col1;
                anchor.Row1 = picture.Anchor.Row1;
                anchor.Col2 = picture.Anchor.Col2;
                anchor.Row2 = picture.Anchor.Row2;
                drawing.CreatePicture(anchor, target.AddPicture(picture.PictureFormat.Data, picture.PictureFormat.Type));
            }
        }

        static ICellStyle CopyStyle(NPOI.SS.UserModel.IWorkbook source, ICellStyle from, NPOI.SS.UserModel.IWorkbook target)
        {
            var style = target.CreateCellStyle();
            style.DataFormat = target.CreateDataFormat().GetFormat(from.GetDataFormatString());
            style.Alignment = from.Alignment;
            style.VerticalAlignment = from.VerticalAlignment;
            style.WrapText = from.WrapText;
            style.ShrinkToFit = from.ShrinkToFit;
            style.BorderLeft = from.BorderLeft;
            style.BorderRight = from.BorderRight;
            style.BorderTop = from.BorderTop;
            style.BorderBottom = from.BorderBottom;
            style.FillPattern = from.FillPattern;
            var fill = from.FillForegroundColorColor?.RGB;
            if (fill != null && style is XSSFCellStyle xssfStyle)
                xssfStyle.SetFillForegroundColor(new XSSFColor(fill));
            else if (fill != null)
                style.FillForegroundColor = Nearest((HSSFWorkbook)target, fill);
            var fromFont = from.GetFont(source);
            var font = target.CreateFont();
            font.FontName = fromFont.FontName;
            font.FontHeightInPoints = fromFont.FontHeightInPoints;
            font.IsBold = fromFont.IsBold;
            font.IsItalic = fromFont.IsItalic;
            font.IsStrikeout = fromFont.IsStrikeout;
            font.Underline = fromFont.Underline;
            var color = fromFont is XSSFFont xssfFrom ? xssfFrom.GetXSSFColor()?.RGB : ((HSSFFont)fromFont).GetHSSFColor((HSSFWorkbook)source)?.RGB;
            if (color != null && font is XSSFFont xssfFont)
                xssfFont.SetColor(new XSSFColor(color));
            else if (color != null)
                font.Color = Nearest((HSSFWorkbook)target, color);
            style.SetFont(font);
            return style;
        }

        static short Nearest(HSSFWorkbook book, byte[] rgb)
        {
            return book.GetCustomPalette().FindSimilarColor(rgb[0], rgb[1], rgb[2])?.Indexed ?? IndexedColors.Automatic.Index;
        }
    }
}
