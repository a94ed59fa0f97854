// Stand-in for DevExpress XtraTreeList: TreeListNodes, the child nodes of a node or the root nodes
// of a TreeList.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; }

        public TreeListNode ParentNode { get; }

        public int Count { get { return nodes.Count; } }

        public TreeListNode this[int index] { get { return nodes[index]; } }

        public TreeListNode FirstNode { get { return nodes.Count > 0 ? nodes[0] : null; } }

        public TreeListNode LastNode { get { return nodes.Count > 0 ? nodes[nodes.Count - 1] : null; } }

        public int IndexOf(TreeListNode node)
        {
            return nodes.IndexOf(node);
        }

        public void Refresh()
        {
            TreeList.LayoutChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        internal void Add(TreeListNode node)
        {
            node.Owner = this;
            nodes.Add(node);
        }

        internal bool Remove(TreeListNode node)
        {
            return nodes.Remove(node);
        }

        internal void Clear()
        {
            nodes.Clear();
        }
    }
}
