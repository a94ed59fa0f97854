// Stand-in for SpreadsheetGear: converts row and column positions of a sheet into points.
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    public class WindowInfo
    {
        readonly ISheet sheet;

        internal WindowInfo(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>The distance in points from the top of the sheet to the top of the row.</summary>
        public double RowToPoints(int row)
        {
            double points = 0;
            for (var i = 0; i < row; i++)
                points += RowHeight(i);
            return points;
        }

        /// <summary>The distance in points from the left of the sheet to the left of the column.</summary>
        public double ColumnToPoints(int column)
        {
            double points = 0;
            for (var i = 0; i < column; i++)
                points += ColumnWidth(i);
            return points;
        }

        internal double RowHeight(int row)
        {
            return sheet.GetRow(row)?.HeightInPoints ?? sheet.DefaultRowHeightInPoints;
        }

        internal double ColumnWidth(int column)
        {
            return sheet.GetColumnWidthInPixels(column) * 72 / 96;
        }

        internal int PointsToRow(double points)
        {
            var row = 0;
            for (var top = RowHeight(0); top <= points; top += RowHeight(++row)) { }
            return row;
        }

        internal int PointsToColumn(double points)
        {
            var column = 0;
            for (var left = ColumnWidth(0); left <= points; left += ColumnWidth(++column)) { }
            return column;
        }
    }
}
