// Stand-in for SpreadsheetGear: the sheets of a workbook, by position or by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SpreadsheetGear
{
    public class Worksheets : IEnumerable<IWorksheet>
    {
        readonly Workbook workbook;

        internal Worksheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => workbook.Book.NumberOfSheets;

        public IWorksheet this[int index] => new Worksheet(workbook, workbook.Book.GetSheetAt(index));

        public IWorksheet this[string name]
        {
            get
            {
                var sheet = workbook.Book.GetSheet(name);
                return sheet == null ? null : new Worksheet(workbook, sheet);
            }
        }

        public IWorksheet Add()
        {
            var number = Count + 1;
            while (workbook.Book.GetSheet("Sheet" + number) != null)
                number++;
            return new Worksheet(workbook, workbook.Book.CreateSheet("Sheet" + number));
        }

        public IWorksheet AddBefore(IWorksheet before)
        {
            var position = workbook.Book.GetSheetIndex(before.Name);
            var added = Add();
            workbook.Book.SetSheetOrder(added.Name, position);
            return added;
        }

        public IEnumerator<IWorksheet> GetEnumerator()
        {
            return Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
