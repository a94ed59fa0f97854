/*
 * Searches a DevExpress tree for the node whose bound ProjectExplorerElement has a
 * ProjectExplorerElementInfo tag with a matching CommandKey. Run it through
 * NodesIterator.DoOperation and read Node afterwards.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using JalreRex.Windows.Application;

namespace JalreRex.Windows.UserInterfaceControls.ProjectExplorer {
    /// <summary>
    /// Find the treenode associated with the command key (usage:
    ///     FindNodeByCommandKeyOperator opr = new FindNodeByCommandKeyOperator(commandKey); 
    ///     treeList.NodesIterator.DoOperation(opr);
    ///     TreeListNode n = opr.Node;
    /// )
    /// </summary>
    class FindNodeByCommandKeyOperator: TreeListOperation {
        private TreeListNode foundNode;
        private string commandKey;

        public FindNodeByCommandKeyOperator(string commandKey) {
            this.commandKey = commandKey;
        }

        public TreeListNode Node {
            get { return foundNode; }
        }

        /// <summary>
        /// A node is skipped when its record is not a ProjectExplorerElement or its Tag is of
        /// another type.
        /// </summary>
        public override void Execute(TreeListNode node) {
            ProjectExplorerElement tle = node.TreeList.GetDataRecordByNode(node) as ProjectExplorerElement;
            if (tle != null && tle.Tag is ProjectExplorerElementInfo) {
                if (((ProjectExplorerElementInfo)tle.Tag).CommandKey.Equals(this.commandKey))
                    this.foundNode = node;
            }
        }

        /// <summary>
        /// Once a match is recorded, children of nodes visited later are not descended into. Node
        /// stays null when nothing matched.
        /// </summary>
        public override bool NeedsVisitChildren(TreeListNode node) {
            return this.foundNode == null;
        }
    }
}
