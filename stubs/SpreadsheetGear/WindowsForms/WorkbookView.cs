// Stand-in for SpreadsheetGear (SpreadsheetGear.Windows.Forms): a control that holds a workbook set
// and draws the cells of the active workbook's active sheet.
using System.Drawing;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class WorkbookView : Control
    {
        IWorkbook activeWorkbook;

        public WorkbookView()
        {
            var workbookSet = new WorkbookSet();
            activeWorkbook = workbookSet.Workbooks.Add(Factory.GetWorkbook());
            ActiveWorkbookSet = workbookSet;
            ContextMenuStrip = new ContextMenuStrip();
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public IWorkbookSet ActiveWorkbookSet { get; }

        public IWorkbook ActiveWorkbook
        {
            get => activeWorkbook;
            set
            {
                activeWorkbook = value;
                Invalidate();
            }
        }

        public IWorksheet ActiveWorksheet => activeWorkbook?.ActiveWorksheet;

        /// <summary>Setting it makes the sheet the active one of its workbook.</summary>
        public IWorksheet ActiveSheet
        {
            get => ActiveWorksheet;
            set
            {
                value.Select();
                Invalidate();
            }
        }

        public FormulaBar FormulaBar { get; set; }

        public string WorkbookSetState { get; set; }

        public void GetLock()
        {
            ActiveWorkbookSet.GetLock();
        }

        public void ReleaseLock()
        {
            ActiveWorkbookSet.ReleaseLock();
        }

        /// <summary>
        /// Only grid lines and each cell's text are drawn, whereas SpreadsheetGear's view also
        /// draws cell formats, merged cells and pictures.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var sheet = ActiveWorksheet;
            if (sheet == null)
                return;
            var used = sheet.UsedRange;
            float top = 0;
            for (var row = 0; row < used.Row + used.RowCount && top < Height; row++)
            {
                var height = (float)(sheet.Cells[row, 0].Height * 96 / 72);
                float left = 0;
                for (var column = 0; column < used.Column + used.ColumnCount && left < Width; column++)
                {
                    var cell = sheet.Cells[row, column];
                    var width = (float)(cell.Width * 96 / 72);
                    var bounds = new RectangleF(left, top, width, height);
                    e.Graphics.DrawRectangle(Pens.LightGray, left, top, width, height);
                    e.Graphics.DrawString(cell.Text, Font, Brushes.Black, bounds);
                    left += width;
                }
                top += height;
            }
        }
    }
}
