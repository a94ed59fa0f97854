// Stand-in for DevExpress XtraTreeList: TreeListAutoFilterNode, the node of the automatic filter row.
// The TreeList stand-in shows no filter row, so none is ever created; code tests hit nodes against the type.
namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListAutoFilterNode : TreeListNode
    {
        internal TreeListAutoFilterNode(TreeListNodes owner) : base(-1, owner)
        {
        }
    }
}
