// Stand-in for DevExpress XtraTreeList: TreeListNodesIterator, runs a TreeListOperation over the
// nodes of a TreeList, parents before their children.
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodesIterator
    {
        private readonly TreeList treeList;

        internal TreeListNodesIterator(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public void DoOperation(TreeListOperation operation)
        {
            DoLocalOperation(operation, treeList.Nodes);
        }

        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            Visit(operation, nodes);
        }

        private static bool Visit(TreeListOperation operation, TreeListNodes nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeListNode node = nodes[i];
                operation.Execute(node);
                if (!operation.CanContinueIteration(node))
                {
                    return false;
                }
                if (node.HasChildren && (node.Expanded || operation.NeedsFullIteration) && operation.NeedsVisitChildren(node) && !Visit(operation, node.Nodes))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
