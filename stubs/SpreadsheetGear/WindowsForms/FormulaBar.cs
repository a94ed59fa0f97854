// Stand-in for SpreadsheetGear (SpreadsheetGear.Windows.Forms): the formula bar placed above a WorkbookView.
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class FormulaBar : TextBox
    {
    }
}
