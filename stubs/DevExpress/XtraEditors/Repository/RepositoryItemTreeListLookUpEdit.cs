// Stand-in for DevExpress XtraEditors: RepositoryItemTreeListLookUpEdit, a lookup editor's settings whose list is a tree.
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEditBase
    {
        public TreeList TreeList { get; } = new TreeList();
    }
}
