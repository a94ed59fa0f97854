// Stand-in for DevExpress XtraEditors: TreeListLookUpEdit, a lookup editor whose drop-down is a tree of
// the data source; a double-clicked node becomes the EditValue (its ValueMember).
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : PopupBaseEdit
    {
        public TreeListLookUpEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Properties.TreeList.DoubleClick += OnNodePicked;
        }

        public new RepositoryItemTreeListLookUpEdit Properties => (RepositoryItemTreeListLookUpEdit)PropertiesCore;

        protected override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemTreeListLookUpEdit();

        protected override Control CreatePopupControl()
        {
            TreeList tree = Properties.TreeList;
            if (tree.DataSource != Properties.DataSource)
            {
                tree.DataSource = Properties.DataSource;
            }
            return tree;
        }

        private void OnNodePicked(object sender, System.EventArgs e)
        {
            TreeList tree = Properties.TreeList;
            if (tree.FocusedNode != null)
            {
                EditValue = RepositoryItemLookUpEditBase.GetMemberValue(tree.GetDataRecordByNode(tree.FocusedNode), Properties.ValueMember);
                ClosePopup();
            }
        }
    }
}
