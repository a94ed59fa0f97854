/*
 * Records the node whose bound ProjectExplorerElement has a ReferenceElement with the given Name.
 * Run it through DoOperation and then read Node, which is null when no node matches.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace JalreRex.Windows.UserInterfaceControls.ProjectExplorer {
    class FindNodeByReferenceOperator: TreeListOperation {
        private TreeListNode foundNode;
        private string nameOfReference;

        public FindNodeByReferenceOperator(string nameOfReference) {
            this.nameOfReference = nameOfReference;
        }

        public TreeListNode Node {
            get { return foundNode; }
        }

        public override void Execute(TreeListNode node) {
            ProjectExplorerElement element = node.TreeList.GetDataRecordByNode(node) as ProjectExplorerElement;
            // Elements without a ReferenceElement are skipped before Name is compared.
            if (element != null && element.ReferenceElement != null && element.ReferenceElement.Name.Equals(this.nameOfReference)) {
                this.foundNode = node;
            }
        }

        public override bool NeedsVisitChildren(TreeListNode node) {
            return this.foundNode == null;
        }
    }
}
