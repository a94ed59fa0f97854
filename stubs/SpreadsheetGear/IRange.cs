// Stand-in for SpreadsheetGear: a rectangle of cells; rows and columns are counted from 0, and
// the indexers are relative to the rectangle's top-left cell. Enumerating gives its single cells.
using System.Collections;

namespace SpreadsheetGear
{
    public interface IRange : IEnumerable
    {
        IRange this[int row, int column] { get; }

        IRange this[int row1, int column1, int row2, int column2] { get; }

        IRange Cells { get; }

        IRange Rows { get; }

        IRange Columns { get; }

        IRange EntireRow { get; }

        IRange EntireColumn { get; }

        IRange EntireMergeArea { get; }

        IWorksheet Worksheet { get; }

        int Row { get; }

        int Column { get; }

        int RowCount { get; }

        int ColumnCount { get; }

        object Value { get; set; }

        string Text { get; }

        string Formula { get; set; }

        IComment Comment { get; }

        bool MergeCells { get; }

        double Width { get; }

        double Height { get; }

        string NumberFormat { get; set; }

        NumberFormatType NumberFormatType { get; }

        bool WrapText { get; }

        bool ShrinkToFit { get; set; }

        HAlign HorizontalAlignment { get; }

        VAlign VerticalAlignment { get; }

        Font Font { get; }

        Borders Borders { get; }

        Interior Interior { get; }

        PageBreak PageBreak { get; set; }

        void Activate();

        IComment AddComment(string text);

        void ClearComments();

        void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose);
    }
}
