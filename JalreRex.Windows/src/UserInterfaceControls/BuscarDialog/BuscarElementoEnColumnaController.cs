namespace JalreRex.Windows.UserInterfaceControls.BuscarDialog
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using JalreRex.Windows.UserInterfaceControls.ViewControls;
    using JalreRex.Windows.Views;

    /// <summary>
    /// Busca un texto en una columna de una vista de renglones o de árbol: cada "Buscar siguiente"
    /// posiciona la vista en la coincidencia que sigue a la anterior, y al no haber más vuelve a
    /// empezar.
    /// </summary>
    public class BuscarElementoEnColumnaController
    {
        private BaseGridView gridView;
        private BaseTreeView treeView;
        private int index;
        private IList<int> nodosIdList = new List<int>();
        private string ultimaBusqueda;

        public void MostrarDialogo(IView view)
        {
            gridView = view as BaseGridView;
            treeView = view as BaseTreeView;
            if (gridView == null && treeView == null)
                return;

            ArrayList columnas = gridView != null ? gridView.ObtenerFieldNameColumnasVisibles() : treeView.ObtenerFieldNameColumnasVisibles();
            string columna = gridView != null ? gridView.FocusedColumnFieldName() : treeView.ObtenerFucusFieldName();
            using (BuscarElementoEnColumnaDialog dialog = new BuscarElementoEnColumnaDialog(columnas, columna))
            {
                dialog.BuscarSiguiente += (sender, e) =>
                {
                    if (!Buscar(dialog.Criterios))
                        XtraMessageBox.Show("No se encontraron más coincidencias.", dialog.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                };
                dialog.ShowDialog(((Control)view).FindForm());
            }
        }

        /// <summary>
        /// Devuelve false cuando ya no hay coincidencias; la siguiente búsqueda vuelve a empezar.
        /// Otros criterios también empiezan una búsqueda nueva.
        /// </summary>
        internal bool Buscar(CriteriosDeBusqueda criterios)
        {
            string busqueda = criterios.FieldName + "\n" + criterios.TextoDeBusqueda + "\n" + criterios.TipoBusqueda;
            if (busqueda != ultimaBusqueda)
            {
                ultimaBusqueda = busqueda;
                index = 0;
                nodosIdList.Clear();
            }

            if (gridView != null)
            {
                index = gridView.PosicionarCeldaPorValor(criterios, index);
                return index != 0;
            }

            int encontrados = nodosIdList.Count;
            criterios.PrimerCoincidencia = encontrados == 0;
            index = treeView.PosicionarCeldaPorValor(criterios, index, nodosIdList);
            if (nodosIdList.Count > encontrados)
                return true;
            index = 0;
            nodosIdList.Clear();
            return false;
        }
    }
}
