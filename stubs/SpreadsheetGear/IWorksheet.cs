// Stand-in for SpreadsheetGear: a worksheet.
using System.Collections.Generic;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear
{
    public interface IWorksheet
    {
        string Name { get; set; }

        IRange Cells { get; }

        IRange Range { get; }

        IRange UsedRange { get; }

        IEnumerable<IComment> Comments { get; }

        ShapeCollection Shapes { get; }

        PageSetup PageSetup { get; }

        WindowInfo WindowInfo { get; }

        bool ProtectContents { get; }

        void Unprotect(string password);

        void Protect(string password);

        void Select();

        void Delete();
    }
}
