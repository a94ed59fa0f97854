// Plays Excel's part, with Add-in Express's, for the two report add-ins (013, 024). With "/register"
// it registers both add-ins, as their installer does. With an add-in's ProgId and a design workbook
// it loads that add-in's module, opens the workbook in a window that shows its active sheet (a
// click selects the active cell) and, as the window shows, the add-in's task pane; Ctrl+S saves
// the workbook.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Excel = Microsoft.Office.Interop.Excel;

public static class ExcelHost
{
    private static readonly Type[] AddinModules = { typeof(AddinReporteadorPresupuestos2022.AddinModule), typeof(AddinReporteadorControl2022.AddinModule) };

    [STAThread]
    public static void Main(string[] args)
    {
        if (args[0] == "/register")
        {
            foreach (Type module in AddinModules)
                module.GetMethods().Single(m => m.IsDefined(typeof(ComRegisterFunctionAttribute))).Invoke(null, new object[] { module });
            return;
        }
        var excel = new Excel.Application { Caption = "Excel", Visible = true };
        var addin = (ADXAddinModule)Activator.CreateInstance(AddinModules.Single(m => m.GetCustomAttribute<ProgIdAttribute>().Value == args[0]));
        addin.HostApplication = excel;
        Excel._Workbook workbook = excel.Workbooks.Open(Path.GetFullPath(args[1]));
        var sheet = (Excel.Worksheet)workbook.ActiveSheet;

        var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, ColumnCount = 10, RowCount = 30 };
        for (int column = 0; column < grid.ColumnCount; column++)
        {
            grid.Columns[column].HeaderText = ((char)('A' + column)).ToString();
            for (int row = 0; row < grid.RowCount; row++)
                grid[column, row].Value = sheet.Cells[row + 1, column + 1].Formula;
        }
        for (int row = 0; row < grid.RowCount; row++)
            grid.Rows[row].HeaderCell.Value = (row + 1).ToString();
        grid.CurrentCellChanged += (sender, e) =>
        {
            if (grid.CurrentCell != null)
                excel.ActiveCell = sheet.Cells[grid.CurrentCell.RowIndex + 1, grid.CurrentCell.ColumnIndex + 1];
        };
        excel.SheetChange += (changedSheet, cell) => grid[cell.Column - 1, cell.Row - 1].Value = cell.Formula;

        var window = new Form { Text = excel.Caption + " - " + Path.GetFileName(workbook.FullName), Size = new Size(1350, 850) };
        window.Controls.Add(grid);
        window.Shown += (sender, e) => new Excel.Window(workbook, window.Handle.ToInt32()).Activate();
        window.KeyPreview = true;
        window.KeyDown += (sender, e) =>
        {
            if (e.Control && e.KeyCode == Keys.S)
                workbook.Save();
        };
        Application.Run(window);
    }
}
