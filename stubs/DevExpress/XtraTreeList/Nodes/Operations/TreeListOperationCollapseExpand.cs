// Stand-in for DevExpress XtraTreeList: TreeListOperationCollapseExpand, expands or collapses each
// node with children that it visits.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public class TreeListOperationCollapseExpand : TreeListOperation
    {
        private readonly bool expand;

        public TreeListOperationCollapseExpand() : this(true)
        {
        }

        public TreeListOperationCollapseExpand(bool expand)
        {
            this.expand = expand;
        }

        public override void Execute(TreeListNode node)
        {
            if (node.HasChildren)
            {
                node.Expanded = expand;
            }
        }
    }
}
