// Stand-in for DevExpress XtraTreeList: TreeListOperationCount, counts the nodes an iteration reaches,
// skipping the children of collapsed nodes.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public class TreeListOperationCount : TreeListOperation
    {
        public TreeListOperationCount(TreeListNodes nodes)
        {
        }

        public int Count { get; private set; }

        public override bool NeedsFullIteration { get { return false; } }

        public override void Execute(TreeListNode node)
        {
            Count++;
        }
    }
}
