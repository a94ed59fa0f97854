// Stand-in for DevExpress XtraTreeList: TreeListOperation, an action that
// TreeListNodesIterator runs on each node it visits.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        /// <summary>Whether the children of the node are visited after it.</summary>
        public virtual bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }

        /// <summary>Whether collapsed nodes' children are visited too.</summary>
        public virtual bool NeedsFullIteration { get { return true; } }

        /// <summary>Whether the iteration goes on after the node just executed.</summary>
        public virtual bool CanContinueIteration(TreeListNode node)
        {
            return true;
        }
    }
}
