/*
 * A tree operation whose RootNode holds the root of the node it visited last. Each visit
 * overwrites the result. When the field is the PAPER_PRINCIPAL constant and that root's "Id"
 * equals the given value, the result is cleared to null.
 */
using System;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using JalreRex.Commons;


namespace JalreRex.Gui
{
    public class FindRootNodeOperation : TreeListOperation
    {
        #region MyRegion
        private readonly string field;
        private readonly object value;

        public TreeListNode RootNode { get; set; }

        #endregion        

        public FindRootNodeOperation(string field, object value)
        {
            this.field = field;
            this.value = value;
        }

        public override void Execute(TreeListNode node)
        {
            RootNode = node.RootNode;

            if (field == Commons.Constants.PAPER_PRINCIPAL)
            {

                // This calls Equals on the node's "Id" value, so a null Id throws.
                if (RootNode.GetValue("Id").Equals(value))
                {
                    RootNode = null;
                }
            }
        }        
    }
}
