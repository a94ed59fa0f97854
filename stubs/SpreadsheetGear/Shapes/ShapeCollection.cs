// Stand-in for SpreadsheetGear (SpreadsheetGear.Shapes): the pictures of a sheet.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace SpreadsheetGear.Shapes
{
    public class ShapeCollection : IEnumerable<IShape>
    {
        readonly Worksheet worksheet;

        internal ShapeCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>Adds a picture covering the cells under the given rectangle, in points.</summary>
        public IShape AddPicture(byte[] imageData, double left, double top, double width, double height)
        {
            var book = worksheet.Workbook.Book;
            var sheet = worksheet.Sheet;
            // The data is always stored as PNG whatever its real format, whereas SpreadsheetGear
            // detects the image type.
            var index = book.AddPicture(imageData, PictureType.PNG);
            var drawing = sheet.DrawingPatriarch ?? sheet.CreateDrawingPatriarch();
            var anchor = book.GetCreationHelper().CreateClientAnchor();
            anchor.Col1 = worksheet.WindowInfo.PointsToColumn(left);
            anchor.Row1 = worksheet.WindowInfo.PointsToRow(top);
            anchor.Col2 = worksheet.WindowInfo.PointsToColumn(left + width);
            anchor.Row2 = worksheet.WindowInfo.PointsToRow(top + height);
            return new Shape(worksheet, drawing.CreatePicture(anchor, index));
        }

        public IEnumerator<IShape> GetEnumerator()
        {
            IEnumerable<object> shapes;
            switch (worksheet.Sheet.DrawingPatriarch)
            {
                case XSSFDrawing drawing: shapes = drawing.GetShapes(); break;
                case HSSFPatriarch patriarch: shapes = patriarch.Children; break;
                default: shapes = new object[0]; break;
            }
            return shapes.OfType<IPicture>().Select(p => (IShape)new Shape(worksheet, p)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
