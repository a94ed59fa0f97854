// Stand-in for the Excel host's object model (the version-neutral Excel interop that Add-in Express
// hands an add-in). The Excel host is not rebuilt: a new application holds one empty sheet, and its
// active cell is that sheet's A1 until set.
namespace Excel
{
    public class Application : _Application
    {
        public Application()
        {
            ActiveCell = new Worksheet().Cells[1, 1];
        }

        public Range ActiveCell { get; set; }
    }
}
