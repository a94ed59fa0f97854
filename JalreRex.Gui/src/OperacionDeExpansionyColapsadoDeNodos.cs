/*
 * Tree-list node operation for DevExpress traversal; Execute runs per visited node and
 * NeedsVisitChildren returns true, so every node's children are visited.
 */
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;

namespace JalreRex.Gui
{
    public class OperacionDeExpansionyColapsadoDeNodos : TreeListOperationCollapseExpand
    {
        public override void Execute(TreeListNode node)
        {
        }

        public override bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }
    }
}
