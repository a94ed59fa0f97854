/*
 * Collects the report file nodes under a set of tree nodes for a multi-report export. It is run as
 * a DevExpress tree operation: each visited node that is marked as a file is added to ReportNodes,
 * and a folder with no child nodes is passed to the presenter's LoadChilds. ExportToExcelReport
 * runs it on each selected node and then over that node's children.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;


namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Coleta reportes operation
    /// </summary>
    class ColectaReportesOperation : TreeListOperation
    {
        #region Campos
        /// <summary>
        /// Grows in visit order and is never cleared; a node reached twice, such as a file selected
        /// together with its folder, is added twice.
        /// </summary>
        List<TreeListNode> reportNodes;
        ReportExplorerPresenter presenter;
        #endregion

        #region Constructores
        /// <summary>
        /// Crea una instancia de Coleta reportes operation
        /// </summary>
        /// <param name="presenter">Presentador</param>
        internal ColectaReportesOperation(ReportExplorerPresenter presenter)
        {
            reportNodes = new List<TreeListNode>();
            this.presenter = presenter;
        }
        #endregion

        #region Propiedades
        public List<TreeListNode> ReportNodes
        {
            get { return reportNodes; }
        }
        #endregion
        /// <summary>
        /// Ejecutar
        /// </summary>
        /// <param name="node">Nodo</param>
        public override void Execute(TreeListNode node)
        {
            if ((TipoItem)node.GetValue(ReportExplorerPresenter.STRCOLTYPE) == TipoItem.Archivo)
            {
                reportNodes.Add(node);
            }
            else
            {
                // Only folders with no children yet are passed on, so folders that already have
                // child nodes are not loaded again.
                if (node.Nodes.Count == 0)
                {
                    presenter.LoadChilds(node);
                }
            }
        }
    }
}
