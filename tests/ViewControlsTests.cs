using System;
using System.Data;
using DevExpress.XtraTreeList;
using JalreRex.Windows.UserInterfaceControls.ViewControls;
using Xunit;

namespace Tests
{
    public class ViewControlsTests
    {
        [Fact]
        public void TreeStateBringsBackTheExpandedNodesAndTheFocusedNode()
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("ParentID", typeof(int));
            table.Columns.Add("Nombre");
            // ParentID 0 marks a top node, since no row has ID 0. TreeList's default key and
            // parent field names, ID and ParentID, match these columns, so none are set.
            table.Rows.Add(1, 0, "Obra");
            table.Rows.Add(2, 1, "Cimentación");
            table.Rows.Add(3, 2, "Zapatas");
            table.Rows.Add(4, 0, "Urbanización");
            table.Rows.Add(5, 4, "Banquetas");
            var tree = new TreeList { DataSource = table };
            tree.FindNodeByKeyID(1).Expanded = true;
            tree.FocusedNode = tree.FindNodeByKeyID(4);
            var state = new DxTreeListState(tree);
            // The saved state is node 1 expanded, nodes 2 and 4 collapsed, and node 4 focused.
            state.SaveState();

            // Both the expansion and the focus are changed after saving, so loading has something
            // to restore.
            tree.CollapseAll();
            tree.FocusedNode = tree.FindNodeByKeyID(5);
            state.LoadState();

            Assert.True(tree.FindNodeByKeyID(1).Expanded);
            Assert.False(tree.FindNodeByKeyID(2).Expanded);
            Assert.False(tree.FindNodeByKeyID(4).Expanded);
            Assert.Equal(4, tree.FocusedNode["ID"]);
        }

        [Fact]
        public void CopiedRowsOfATreeViewReadNoForAYesNoCellWithNoValue()
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("ParentID", typeof(int));
            table.Columns.Add("Nombre");
            table.Columns.Add("Terminado", typeof(bool));
            table.Rows.Add(1, 0, "Obra", true);
            // DBNull leaves the yes/no cell with no value.
            table.Rows.Add(2, 0, "Urbanización", DBNull.Value);
            using (var view = new BaseTreeView())
            {
                view.TreeListControl.DataSource = table;
                view.SelectAllItems();

                // The key and parent columns are not copied. Yes/no values read Si or No, an empty
                // one reads No, and every row ends with CRLF, the last included.
                Assert.Equal("Obra\tSi\r\nUrbanización\tNo\r\n", view.GetSelectedItemsAsText());
            }
        }
    }
}
