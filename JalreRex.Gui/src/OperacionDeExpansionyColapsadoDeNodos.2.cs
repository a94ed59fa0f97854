/*
 * Tree-list collapse/expand operation that leaves each node to the base behaviour and returns true
 * from NeedsVisitChildren, so the walk descends into every node's children.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace JalreRex.Gui
{
    public class OperacionDeExpansionyColapsadoDeNodos : TreeListOperationCollapseExpand
    {
        public override void Execute(TreeListNode node)
        {
            base.Execute(node);
        }

        public override bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }
    }
}
