namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System.Collections.Generic;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    /// <summary>
    /// Junta, en el orden en que los recorre, los nodos visibles (que el filtro no oculta), cada
    /// uno una vez.
    /// </summary>
    public class GetVisibleNodesListOperation : TreeListOperation
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public override void Execute(TreeListNode node)
        {
            if (node.Visible && !nodes.Contains(node))
            {
                nodes.Add(node);
            }
        }

        public List<TreeListNode> GetList()
        {
            return nodes;
        }
    }
}
