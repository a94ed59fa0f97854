// Stand-in for DevExpress XtraGrid: CustomizationForm, the small window that lists a view's hidden
// columns; double-clicking one shows it again.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomizationForm : Form
    {
        private readonly GridView view;

        public CustomizationForm(GridView view)
        {
            this.view = view;
            Text = "Columnas";
            Width = 200;
            Height = 300;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            ActiveListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Caption" };
            ActiveListBox.DoubleClick += delegate
            {
                if (ActiveListBox.SelectedItem is GridColumn column)
                {
                    column.Visible = true;
                    FillList();
                }
            };
            Controls.Add(ActiveListBox);
            FillList();
        }

        public ListBox ActiveListBox { get; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        private void FillList()
        {
            ActiveListBox.Items.Clear();
            foreach (GridColumn column in view.Columns)
            {
                if (!column.Visible && column.OptionsColumn.ShowInCustomizationForm)
                {
                    ActiveListBox.Items.Add(column);
                }
            }
        }
    }
}
