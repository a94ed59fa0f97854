namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// El editor del panel de búsqueda de la rejilla, como BaseTreeView lo halla en el árbol.
    /// </summary>
    public partial class XtraGridColumnView
    {
        public bool IsFindEditorActive
        {
            get
            {
                TextEdit editor = this.ObtenerFindEditorActive();
                return editor != null && editor.IsEditorActive;
            }
        }

        /// <summary>
        /// null cuando el panel de búsqueda no se ve.
        /// </summary>
        public TextEdit ObtenerFindEditorActive()
        {
            GridView gridView = this.columnView as GridView;
            if (gridView == null || !gridView.FindPanelVisible || gridView.GridControl == null)
            {
                return null;
            }
            foreach (Control control in gridView.GridControl.Controls)
            {
                if (control is IFindPanel)
                {
                    return ((IFindPanel)control).FindEdit;
                }
            }
            return null;
        }
    }
}
