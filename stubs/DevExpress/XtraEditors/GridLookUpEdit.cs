// Stand-in for DevExpress XtraEditors: GridLookUpEdit, a lookup editor whose drop-down is a grid of the
// data source; a double-clicked row becomes the EditValue (its ValueMember).
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : PopupBaseEdit
    {
        public GridLookUpEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)PropertiesCore;

        protected override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemGridLookUpEdit();

        protected override Control CreatePopupControl()
        {
            GridControl grid = new GridControl { DataSource = Properties.DataSource };
            grid.MainView = Properties.PopupView;
            Properties.PopupView.DoubleClick -= OnRowPicked;
            // Only a double click picks a row in this stub; DevExpress picks it on a single click.
            Properties.PopupView.DoubleClick += OnRowPicked;
            return grid;
        }

        private void OnRowPicked(object sender, System.EventArgs e)
        {
            object row = Properties.PopupView.GetFocusedRow();
            if (row != null)
            {
                EditValue = RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.ValueMember);
                ClosePopup();
            }
        }
    }
}
