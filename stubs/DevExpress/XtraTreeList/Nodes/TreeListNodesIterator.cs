// Stand-in for DevExpress XtraTreeList: TreeListNodesIterator, runs a TreeListOperation over the
// nodes of a TreeList, parents before their children; or, made on a node, steps through that node
// and its descendants in the same order (CurrentNode, GetNext).
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodesIterator
    {
        private readonly TreeList treeList;
        private readonly TreeListNode startNode;

        internal TreeListNodesIterator(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListNodesIterator(TreeListNode node)
        {
            startNode = node;
            CurrentNode = node;
        }

        public TreeListNode CurrentNode { get; private set; }

        /// <summary>Moves to the next node under the start node, parents before children; null after the last.</summary>
        public TreeListNode GetNext()
        {
            TreeListNode node = CurrentNode;
            if (node == null)
            {
                return null;
            }
            if (node.HasChildren)
            {
                return CurrentNode = node.Nodes[0];
            }
            while (node != startNode && node.ParentNode != null)
            {
                TreeListNodes siblings = node.ParentNode.Nodes;
                int index = siblings.IndexOf(node);
                if (index + 1 < siblings.Count)
                {
                    return CurrentNode = siblings[index + 1];
                }
                node = node.ParentNode;
            }
            return CurrentNode = null;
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
