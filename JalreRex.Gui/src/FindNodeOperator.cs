/*
 * A tree operation that remembers a node whose value in the given field equals the given value.
 * The search does not stop at a match, so the last matching node visited wins. If nothing matches,
 * SelectedNode stays null.
 */
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using JalreRex.Commons;


namespace JalreRex.Gui
{
    public class FindNodeOperator : TreeListOperation
    {
        #region MyRegion
        private readonly string field;
        private readonly object value;

        public TreeListNode SelectedNode { get; private set; }

        #endregion

        public FindNodeOperator(string field, object value)
        {
            this.field = field;
            this.value = value;            
        }
                
        public override void Execute(TreeListNode node)
        {
            // The static Equals compares the values and also accepts null on either side.
            if(Equals(node.GetValue(field), value))
            {
                SelectedNode = node;                
            }
        }
    }
}
