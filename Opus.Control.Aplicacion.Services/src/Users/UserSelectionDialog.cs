/*
 * Shows User objects in a read-only grid with Account and Name columns and returns the row picked.
 * SetDataSource must be called before the form is shown, and GetSelected reads the selection after
 * it closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Linq;

namespace Opus.Control.Aplicacion.Services.Users
{
    /// <summary>
    /// Diálogo para seleccionar un usuario
    /// </summary>
    public partial class UserSelectionDialog : XtraForm
    {
        #region Constructores e inicializadores

        public UserSelectionDialog()
        {
            InitializeComponent();
        }

        #endregion Constructores e inicializadores

        #region Métodos

        internal void SetDataSource(List<User> dataSource)
        {
            gridControl.DataSource = dataSource;
        }

        internal User GetSelected()
        {
            // With no rows selected, FirstOrDefault gives 0, the handle of the first data row.
            var index = gridView.GetSelectedRows().FirstOrDefault();

            // Special handles are not data rows, so they yield no user.
            if (index == GridControl.AutoFilterRowHandle) return null;
            if (index == GridControl.InvalidRowHandle) return null;

            return gridView.GetRow(index) as User;
        }

        #endregion Métodos
    }
}
