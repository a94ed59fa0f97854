// Stand-in for SpreadsheetGear: the workbooks open in a workbook set, in opening order.
using System.Collections.Generic;
using System.IO;

namespace SpreadsheetGear
{
    public class Workbooks
    {
        readonly List<IWorkbook> books = new List<IWorkbook>();

        public IWorkbook this[int index] => books[index];

        public IWorkbook OpenFromMemory(byte[] data)
        {
            return Add(new Workbook(Workbook.Open(data), null));
        }

        public IWorkbook OpenFromStream(Stream stream)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            return OpenFromMemory(memory.ToArray());
        }

        internal IWorkbook Add(IWorkbook book)
        {
            books.Add(book);
            return book;
        }
    }
}
