/*
 * A tree list operation type with a private integer index that starts at zero.
 */
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;
namespace Opus.Gantt
{
    public class SetTreeAbsolutsIndexes : TreeListOperation
    {
        private int index;
        
        public SetTreeAbsolutsIndexes():base()
        {
            
        }

        public override void Execute(TreeListNode node)
        {
        }
    }
}
