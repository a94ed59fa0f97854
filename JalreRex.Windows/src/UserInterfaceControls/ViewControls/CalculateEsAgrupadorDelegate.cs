namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// Representa el método que determina si un nodo del árbol es agrupador.
    /// </summary>
    public delegate bool CalculateEsAgrupadorDelegate(TreeListNode Node);
}
