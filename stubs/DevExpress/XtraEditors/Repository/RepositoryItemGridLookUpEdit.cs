// Stand-in for DevExpress XtraEditors: RepositoryItemGridLookUpEdit, a lookup editor's settings whose list is a grid view.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public GridView PopupView { get; set; } = new GridView();
    }
}
