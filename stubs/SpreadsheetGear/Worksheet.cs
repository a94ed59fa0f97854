// Stand-in for SpreadsheetGear: a worksheet held by NPOI.
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.Crypt;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear
{
    class Worksheet : IWorksheet
    {
        public Worksheet(Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
        }

        internal Workbook Workbook { get; }

        internal ISheet Sheet { get; }

        int Index => Workbook.Book.GetSheetIndex(Sheet);

        public string Name
        {
            get => Sheet.SheetName;
            set => Workbook.Book.SetSheetName(Index, value);
        }

        public IRange Cells => new Range(this, 0, 0, MaxRows, MaxColumns);

        public IRange Range => Cells;

        internal int MaxRows => Workbook.Book.SpreadsheetVersion.MaxRows;

        internal int MaxColumns => Workbook.Book.SpreadsheetVersion.MaxColumns;

        /// <summary>The rectangle from the first to the last row and column holding a cell; A1 on an empty sheet.</summary>
        public IRange UsedRange
        {
            get
            {
                var rows = Sheet.Cast<IRow>().Where(r => r.LastCellNum > 0).ToList();
                if (rows.Count == 0)
                    return new Range(this, 0, 0, 1, 1);
                var firstRow = rows.Min(r => r.RowNum);
                var firstColumn = rows.Min(r => (int)r.FirstCellNum);
                return new Range(this, firstRow, firstColumn, rows.Max(r => r.RowNum) - firstRow + 1, rows.Max(r => (int)r.LastCellNum) - firstColumn);
            }
        }

        public IEnumerable<IComment> Comments => Sheet.GetCellComments().Values.Select(c => new Comment(this, c)).ToList();

        public ShapeCollection Shapes => new ShapeCollection(this);

        public PageSetup PageSetup => new PageSetup(Sheet);

        public WindowInfo WindowInfo => new WindowInfo(Sheet);

        public bool ProtectContents => Sheet.Protect;

        public void Unprotect(string password)
        {
            var valid = Sheet is XSSFSheet xssf ? xssf.ValidateSheetPassword(password)
                : ((HSSFSheet)Sheet).Password == 0 || ((HSSFSheet)Sheet).Password == (short)CryptoFunctions.CreateXorVerifier1(password);
            if (!valid)
                throw new InvalidOperationException("The password is not valid for sheet '" + Name + "'.");
            Sheet.ProtectSheet(null);
        }

        public void Protect(string password)
        {
            Sheet.ProtectSheet(password);
        }

        public void Select()
        {
            Workbook.Book.SetActiveSheet(Index);
        }

        public void Delete()
        {
            Workbook.Book.RemoveSheetAt(Index);
        }
    }
}
