// Stand-in for DevExpress XtraTreeList: TreeListMultiSelection, the selected nodes of a TreeList.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListMultiSelection : IEnumerable
    {
        private readonly TreeList treeList;
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count { get { return nodes.Count; } }

        public TreeListNode this[int index] { get { return nodes[index]; } }

        public bool Contains(TreeListNode node)
        {
            return nodes.Contains(node);
        }

        public void Add(TreeListNode node)
        {
            if (node != null && !nodes.Contains(node))
            {
                if (!treeList.OptionsSelection.MultiSelect)
                {
                    nodes.Clear();
                }
                nodes.Add(node);
                treeList.OnSelectionChanged();
            }
        }

        public void Remove(TreeListNode node)
        {
            if (nodes.Remove(node))
            {
                treeList.OnSelectionChanged();
            }
        }

        public void Set(IEnumerable selection)
        {
            nodes.Clear();
            foreach (TreeListNode node in selection)
            {
                if (node != null && !nodes.Contains(node))
                {
                    nodes.Add(node);
                }
            }
            treeList.OnSelectionChanged();
        }

        public void Clear()
        {
            if (nodes.Count > 0)
            {
                nodes.Clear();
                treeList.OnSelectionChanged();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }
}
