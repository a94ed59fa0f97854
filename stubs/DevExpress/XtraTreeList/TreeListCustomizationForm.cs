// Stand-in for DevExpress XtraTreeList: the window that lists a TreeList's hidden columns;
// double-clicking one shows it again.
using System.Collections;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class TreeListCustomizationForm : CustomizationForm
    {
        public TreeListCustomizationForm(TreeList treeList)
            : base(() => HiddenColumns(treeList), column => ((TreeListColumn)column).Visible = true)
        {
        }

        private static IEnumerable HiddenColumns(TreeList treeList)
        {
            foreach (TreeListColumn column in treeList.Columns)
            {
                if (!column.Visible && column.OptionsColumn.ShowInCustomizationForm)
                {
                    yield return column;
                }
            }
        }
    }
}
