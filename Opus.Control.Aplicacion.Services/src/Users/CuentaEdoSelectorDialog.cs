/*
 * Dialog that lists CuentaEDO accounts in a tree and hands back the focused one, refusing to close
 * with OK until a record is focused.
 */
using DevExpress.XtraEditors;
using Opus.Control.Domain.EstructuraDeOrganizacion;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Opus.Control.Aplicacion.Services.Users
{
    public partial class CuentaEdoSelectorDialog : XtraForm
    {
        public CuentaEdoSelectorDialog()
        {
            InitializeComponent();
            // Only the Responsable column, bound to Nombre, stays visible.
            treeListColumnCuenta.Visible = false;
            treeListColumnDepartamento.Visible = false;
            treeListColumnUsuario.Visible = false;
        }

        public void SetDataSource(IList<CuentaEDO> dataSource)
        {
            treeList.DataSource = dataSource;
        }

        public CuentaEDO GetItemSeleccionado()
        {
            return treeList.GetDataRecordByNode(treeList.FocusedNode) as CuentaEDO;
        }

        private void CuentaEdoSelectorDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // The Seleccionar button sets DialogResult to OK, so closing through it is
                // cancelled while GetItemSeleccionado returns null, that is, when no node is
                // focused or its record is not a CuentaEDO.
                e.Cancel = !ValidaSeleccion();
            }
        }

        private bool ValidaSeleccion()
        {
            var cuenta = GetItemSeleccionado();
            return cuenta != null;
        }
    }
}
