namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using DevExpress.XtraTreeList.Painter;

    /// <summary>
    /// El pintor del JalreRexTreeControl; da sus pintores de elementos a quien mide los
    /// encabezados (TreeListAutoHeightHelper).
    /// </summary>
    public class JalrerexTreeListPainter : TreeListPainter
    {
        public JalrerexTreeListPainter() : base(new ElementPainters())
        {
        }

        public ElementPainters JalrerexElementPainters
        {
            get { return this.ElementPainters; }
        }
    }
}
