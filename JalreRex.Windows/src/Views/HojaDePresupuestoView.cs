using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using JalreRex.Windows.UserInterfaceControls.ViewControls;
using Opus.Commons.Services;

namespace JalreRex.Windows.Views
{
    /// <summary>
    /// La hoja de presupuesto: el árbol de los renglones del presupuesto, cada renglón bajo su
    /// renglón padre, con sus claves, descripciones, cantidades, precios unitarios e importes.
    /// </summary>
    public class HojaDePresupuestoView : BaseTreeView
    {
        public override string OpusViewDescriptor
        {
            get { return Modulo1Const.ViewDescriptorVistaHojaPresupuesto; }
        }

        /// <summary>
        /// The columns are the sheet's own; the presentations show, hide, order and title them.
        /// </summary>
        public override void InitViewLayout()
        {
            treeListControl.KeyFieldName = "Oid";
            treeListControl.ParentFieldName = "RenglonPadreOid";
            AgregaColumna("ClaveDeRenglon", "Clave", 90, null);
            AgregaColumna("Descripcion", "Descripción", 320, null);
            AgregaColumna("Unidad", "Unidad", 60, null);
            AgregaColumna("Cantidad", "Cantidad", 90, "n2");
            AgregaColumna("PrecioUnitario", "Precio unitario", 100, "n2");
            AgregaColumna("Total", "Importe", 110, "n2");
            base.InitViewLayout();
        }

        private void AgregaColumna(string fieldName, string caption, int width, string formato)
        {
            TreeListColumn column = treeListControl.Columns.AddField(fieldName);
            column.Caption = caption;
            column.Width = width;
            column.Visible = true;
            column.VisibleIndex = treeListControl.Columns.Count - 1;
            column.OptionsColumn.ReadOnly = true;
            if (formato != null)
            {
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = formato;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            }
        }
    }
}
