/*
 * Saves and restores the expansion, selection, focused row and top visible row of a DevExpress
 * TreeList. Nodes are identified by their value in the list's KeyFieldName column rather than by
 * node objects, so the state can be reapplied after the tree reloads its data. SaveState reads the
 * tree into the fields, and LoadState applies them back by running nested TreeListOperation
 * classes through the node iterator. Key values are cast to int for the expanded and selected
 * sets, so the key field is expected to hold int values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    /// <summary>
    /// Only the members marked DataMember (the expanded and selected key sets and Name) take part
    /// in data contract serialization; the focused and top keys exist only in memory.
    /// </summary>
    [DataContract]
    public class DxTreeListState
    {
        public TreeList TreeList { get; set; }

        /// <summary>
        /// Keys of nodes that had children and were expanded at the last SaveState.
        /// </summary>
        [DataMember] private HashSet<int> expanded;

        [DataMember] private List<int> selected;

        /// <summary>
        /// Kept as object because it is read straight from the node's key field and passed back to
        /// FindNodeByKeyID; it is set only when a node had focus at save time.
        /// </summary>
        private object focusedKeyId;

        private object topKeyId;

        [DataMember] public string Name { get; set; }

        /// <summary>
        /// Keeps TreeList and Name, so a LoadState without a new SaveState collapses the nodes it
        /// visits and restores no focus or top row.
        /// </summary>
        public void Clear()
        {
            expanded.Clear();
            selected.Clear();
            focusedKeyId = null;
            topKeyId = null;
        }

        public DxTreeListState(TreeList treeList)
        {
            expanded = new HashSet<int>();
            selected = new List<int>();
            TreeList = treeList;
        }

        public void ClearSelection()
        {
            selected.Clear();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate let the tree redraw once after all changes, and the finally
        /// block makes EndUpdate run even if a step throws.
        /// </summary>
        public void LoadState()
        {
            TreeList.BeginUpdate();
            try
            {
                // Expansion is restored first because the top row and focus are located by visible
                // index, which depends on their parent branches being expanded.
                OperationRestoreState operation = new OperationRestoreState(TreeList, expanded);
                TreeList.NodesIterator.DoOperation(operation);
                // If no top key was saved or no node has that key any more, the scroll position is
                // left unchanged.
                TreeListNode topNode = TreeList.FindNodeByKeyID(topKeyId);
                if (topNode != null)
                {
                    TreeList.TopVisibleNodeIndex = TreeList.GetVisibleIndexByNode(topNode);
                }

                if (focusedKeyId != null)
                {
                    TreeList.FocusedNode = TreeList.FindNodeByKeyID(focusedKeyId);
                }

                // Keys whose nodes no longer exist are skipped, and found nodes are added to
                // whatever selection the tree already holds.
                selected.ForEach(key =>
                    {
                        TreeListNode node = TreeList.FindNodeByKeyID(key);
                        if (node != null)
                        {
                            TreeList.Selection.Add(node);
                        }
                    }
                );
            }
            finally
            {
                TreeList.EndUpdate();
            }
        }

        /// <summary>
        /// The expanded and selected keys are always replaced, but the top and focused keys are
        /// updated only while a node has focus; otherwise their earlier values remain.
        /// </summary>
        public void SaveState()
        {
            expanded = GetExpanded();
            selected = GetSelected();
            if (TreeList.FocusedNode != null)
            {
                TreeListNode topNode = TreeList.GetNodeByVisibleIndex(TreeList.TopVisibleNodeIndex);
                if (topNode != null)
                {
                    topKeyId = topNode[TreeList.KeyFieldName];
                }

                if (TreeList.FocusedNode != null)
                {
                    focusedKeyId = TreeList.FocusedNode[TreeList.KeyFieldName];
                }
            }
        }

        private HashSet<int> GetExpanded()
        {
            OperationSaveExpanded operation = new OperationSaveExpanded();
            TreeList.NodesIterator.DoOperation(operation);
            return (operation.Nodes);
        }

        /// <summary>
        /// Nodes whose key value is null are left out of the list.
        /// </summary>
        private List<int> GetSelected()
        {
            List<int> selected = new List<int>();
            foreach (TreeListNode node in TreeList.Selection)
            {
                object value = node.GetValue(TreeList.KeyFieldName);
                if (value != null)
                {
                    selected.Add((int)(value));
                }
            }

            return selected;
        }

        private class OperationSaveExpanded : TreeListOperation
        {
            private HashSet<int> nodes;

            public HashSet<int> Nodes
            {
                get { return (nodes); }
            }

            /// <summary>
            /// Only nodes that have children and are expanded are recorded, so leaves and collapsed
            /// branches never enter the set.
            /// </summary>
            public override void Execute(TreeListNode node)
            {
                if (node.HasChildren && node.Expanded)
                {
                    if (node.GetValue(node.TreeList.KeyFieldName) != null)
                    {
                        nodes.Add((int)(node.GetValue(node.TreeList.KeyFieldName)));
                    }
                }
            }

            public OperationSaveExpanded()
            {
                nodes = new HashSet<int>();
            }
        }

        private class OperationRestoreState : TreeListOperation
        {
            private HashSet<int> nodesExpanded;
            private TreeList treeList;

            public OperationRestoreState(TreeList treeList, HashSet<int> nodesExpanded)
            {
                this.nodesExpanded = new HashSet<int>();
                this.treeList = treeList;
                this.nodesExpanded = nodesExpanded;
            }

            /// <summary>
            /// A null set expands every visited node; otherwise a node is expanded only if its key
            /// is in the set, so unrecorded nodes are collapsed.
            /// </summary>
            public override void Execute(TreeListNode node)
            {
                node.Expanded = nodesExpanded == null || nodesExpanded.Contains((int)(node.GetValue(treeList.KeyFieldName)));
            }

            /// <summary>
            /// Returning false asks the iterator to visit nodes within expanded branches instead of
            /// every node in the tree.
            /// </summary>
            public override bool NeedsFullIteration
            {
                get { return (false); }
            }
        }
    }
}
