using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using JalreRex.Commons.Services.Security.Configuration;
using DevExpress.Skins;

using JalreRex.Commons.Services.Security.Interfaces;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;

namespace JalreRex.Commons.Services.Security.IU
{
	/// <summary>
	/// Implementa el formulario de administración de políticas de seguridad
	/// </summary>
	internal class SecurityAdministratorDialog : XtraForm
	{
		/// <summary>
		/// None of these controls are created by the shown constructor or by InitializeComponent,
		/// so they stay null.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl pnlPrincipal;
		private SimpleButton btnAceptar;
		private SimpleButton btnCancelar;
		private SimpleButton btnAyuda;
		private PanelControl panelControl2;
		private PanelControl panelControl1;
		/// <summary>
		/// The smart part control holds the administration UI that InicializaSmartPartControl is
		/// meant to load into the form.
		/// </summary>
		private SecurityAdministrationSmartPart componenteAdmonSeg;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Crea una instancia del formulario de administración de seguridad
		/// </summary>
		public SecurityAdministratorDialog()
		{
		}
		#region Msotrar Administrador
		/// <summary>
		/// Muestra el administrador de seguridad
		/// </summary>
		/// <param name="schemaFilePath">Archivo de politicas</param>
		/// <param name="document">Documento Protegido</param>
		/// <param name="documentTypeName">Nombre del tipo de documento</param>
		/// <returns>El estado porde salida del administrador de seguridad</returns>
		public static DialogResult MuestraAdministradorSeg (string schemaFilePath, IProtectedDocument document, string documentTypeName)
        {
		

			// This always returns DialogResult.None, never OK or Cancel. Callers testing for OK
			// will always take the not-accepted path.
			return DialogResult.None;
		}
		/// <summary>
		/// Carga el control al forma
		/// </summary>
		/// <param name="schemaFilePath">La ruta del archivo de politicas</param>
		/// <param name="document">El documento protegido con sus politicas de seguridad</param>
		/// <param name="documentTypeName">El nombre del tipo de documento</param>
		private void InicializaSmartPartControl (string schemaFilePath, IProtectedDocument document, string documentTypeName)
		{
		}
		/// <summary>
		/// GuardaConfiguracion has no body, so nothing is written when it is called.
		/// </summary>
		private void GuardaConfiguracion()
		{
		}
		#endregion
		#region Ayuda
		/// <summary>
		/// Muestra la ventana de ayuda
		/// </summary>
		/// <param name="sender">Componente que envía el evento</param>
		/// <param name="e">Parámetros del evento</param>
		private void btnAyuda_Click(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Muestra la ayuda en HTML del control
		/// </summary>
		private void MostrarAyuda()
		{
		}
		#endregion 

		protected override void Dispose( bool disposing )
		{
			// Only the base disposal runs here. The components container is not disposed in this
			// override.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
