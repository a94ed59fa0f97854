/*
 * Expands each node from the tree's GetNodeList whose NodeBackColorName value is "#ff008000"; the
 * node given to Execute only supplies the tree, and other nodes keep their state.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;

namespace JalreRex.Gui {
    public class OperacionExpandirSoloAgrupadores : TreeListOperationCollapseExpand {
        public override void Execute(TreeListNode node) {
            List<TreeListNode> nodos = node.TreeList.GetNodeList();
            foreach (var n in nodos) {
                if (EsAgrupador(n)) {
                    n.Expanded = true;
                }
            }
        }
        private bool EsAgrupador(TreeListNode n) {
            // A missing or null value counts as not matching.
            return n.GetValue("NodeBackColorName") != null &&
                n.GetValue("NodeBackColorName").ToString() == "#ff008000";
        }
    }
}
