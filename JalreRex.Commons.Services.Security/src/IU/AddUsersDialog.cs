/*
 * Declares a DevExpress form with a user grid, account and name columns, a selection group and
 * accept, cancel and help buttons. The constructor does not call InitializeComponent, so every
 * control field keeps its null default.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.Utils;


using JalreRex.Commons.Services.Security.Policies;
using JalreRex.Commons.Services.Security.Exceptions;

namespace JalreRex.Commons.Services.Security.IU
{
	/// <summary>
	/// Formulario que permite seleccionar los usuarios de windows que ingresarán al sistema.
	/// </summary>
	internal class AddUsersDialog : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.PanelControl pnlBotones;
		private SimpleButton btnAceptar;
		private SimpleButton btnCancelar;
		private SimpleButton btnAyuda;
		/// <summary>
		/// The grid is the only public field, so outside code can reach it directly, but it stays
		/// null unless something assigns it.
		/// </summary>
		public DevExpress.XtraGrid.GridControl gridUsuarios;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraEditors.GroupControl gbxSeleccionUsuarios;
		private System.ComponentModel.Container components = null;
		private GridColumn gridColumnCuenta;
		private GridColumn gridColumnNombre;

		public AddUsersDialog()
		{
		}


		#region Metodos Comunes
		
		/// <summary>
		/// Returns true for any group, null included, without opening or touching the form.
		/// </summary>
		internal static bool AgregaUsuarios(Group grupo)
		{
            return true;
		}
		#endregion

		
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion

	}
}
