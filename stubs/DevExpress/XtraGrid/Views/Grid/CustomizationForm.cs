// Stand-in for DevExpress XtraGrid: CustomizationForm, the small window that lists the hidden
// columns of a grid view or tree; double-clicking one shows it again.
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomizationForm : Form
    {
        private readonly Func<IEnumerable> hiddenColumns;
        private readonly Action<object> showColumn;

        public CustomizationForm(GridView view)
            : this(() => HiddenColumns(view), column => ((GridColumn)column).Visible = true)
        {
        }

        protected CustomizationForm(Func<IEnumerable> hiddenColumns, Action<object> showColumn)
        {
            this.hiddenColumns = hiddenColumns;
            this.showColumn = showColumn;
            Text = "Columnas";
            Width = 200;
            Height = 300;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            ActiveListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Caption" };
            ActiveListBox.DoubleClick += delegate
            {
                if (ActiveListBox.SelectedItem != null)
                {
                    showColumn(ActiveListBox.SelectedItem);
                    FillList();
                }
            };
            Controls.Add(ActiveListBox);
            // The list is filled only here and after a double-click, unlike DevExpress, whose form
            // follows columns hidden later.
            FillList();
        }

        public ListBox ActiveListBox { get; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        private void FillList()
        {
            ActiveListBox.Items.Clear();
            foreach (object column in hiddenColumns())
            {
                ActiveListBox.Items.Add(column);
            }
        }

        private static IEnumerable HiddenColumns(GridView view)
        {
            foreach (GridColumn column in view.Columns)
            {
                if (!column.Visible && column.OptionsColumn.ShowInCustomizationForm)
                {
                    yield return column;
                }
            }
        }
    }
}
