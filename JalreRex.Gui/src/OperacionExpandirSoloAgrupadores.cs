/*
 * Tree-list collapse and expand operation whose Execute runs per visited node, with a private
 * predicate that classifies a node.
 */
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace JalreRex.Gui
{
    public class OperacionExpandirSoloAgrupadores : TreeListOperationCollapseExpand
    {
        public override void Execute(TreeListNode node)
        {
        }

        private bool EsAgrupador(TreeListNode n)
        {
            return true;
        }

    }
}
