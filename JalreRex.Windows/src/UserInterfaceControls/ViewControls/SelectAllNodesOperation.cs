/*
 * Tree-list operation that collects nodes. Each node the traversal passes to Execute is appended
 * to SelectedNodes in visiting order, so the list is read once the traversal has finished.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    internal class SelectAllNodesOperation : TreeListOperation {
        private readonly List<TreeListNode> selectedNodes;

        [MethodImpl(MethodImplOptions.NoInlining)]internal SelectAllNodesOperation() {
            this.selectedNodes = new List<TreeListNode>();
        }

        /// <summary>
        /// Returns the live list, not a copy. Running a second traversal with the same instance
        /// appends to the earlier results, since nothing clears the list.
        /// </summary>
        internal List<TreeListNode> SelectedNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.selectedNodes; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]public override void Execute(TreeListNode node) {
            this.selectedNodes.Add(node);
        }
    }
}
