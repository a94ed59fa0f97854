/*
 * A TreeList node operation that expands each visited node the delegate reports as a grouping
 * node.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    /// <summary>
    /// Expande los nodos que el delegado señala como agrupadores.
    /// </summary>
    public class OperacionExpandirAgrupadores : TreeListOperation
    {
        /// <summary>
        /// Called once for each node the operation visits.
        /// </summary>
        private readonly CalculateEsAgrupadorDelegate esAgrupador;

        public OperacionExpandirAgrupadores(CalculateEsAgrupadorDelegate esAgrupador)
        {
            this.esAgrupador = esAgrupador;
        }

        public override void Execute(TreeListNode node)
        {
            if (esAgrupador(node))
            {
                // Only sets Expanded to true, so it never collapses a node, and nodes that are not
                // grouping nodes keep their current state.
                node.Expanded = true;
            }
        }
    }
}
