/*
 * A tree operation that gives each visited node one running number as its image, selected-image
 * and state-image index.
 */
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using JalreRex.Commons;


namespace JalreRex.Gui
{
    public class EstablecerIndices : TreeListOperation
    {
        int index;

        public EstablecerIndices()
        {
            // The counter starts at -1. The first node visited gets -1, the second 0 and the third
            // 1, so the order follows the tree's traversal.
            index = -1;
        }

        public override void Execute(TreeListNode node)
        {
            node.ImageIndex = index;
            node.SelectImageIndex = index;
            node.StateImageIndex = index;
            index++;
        }
    }
}
