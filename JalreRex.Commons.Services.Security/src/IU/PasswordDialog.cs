/*
 * Shows a small modal window that asks for the policies file password and hands the typed text
 * back through Contrasenia. The entry box masks input with asterisks and takes 4 to 20 characters,
 * at least one of them a digit. Aceptar stores the text, sets OK and closes. Cancelar sets Cancel
 * and closes, leaving the stored value as the constructor set it. The Closing handler can refuse a
 * single close when cancelarCerrar is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace JalreRex.Commons.Services.Security.IU
{
	/// <summary>
	/// Esta clase implementa un dialogo que permite ingresar la contraseña de acceso a la seguridad
	/// </summary>
	internal class PasswordDialog : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label lblContrasena;
		private DevExpress.XtraEditors.TextEdit txtContrasena;
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.GroupControl pbxContrasenia;
		private DevExpress.XtraEditors.SimpleButton btnCancelar;
		private DevExpress.XtraEditors.SimpleButton btnAceptar;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		/// <summary>
		/// Starts as the constructor's value and is replaced only on Aceptar, so Contrasenia alone
		/// cannot tell a cancel from an accept; check DialogResult first.
		/// </summary>
		private string contrasenia;
		/// <summary>
		/// When true, the next close attempt is refused and the flag is reset, so each setting
		/// blocks exactly one close.
		/// </summary>
		private bool cancelarCerrar;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PasswordDialog));
			this.lblContrasena = new System.Windows.Forms.Label();
			this.txtContrasena = new DevExpress.XtraEditors.TextEdit();
			this.pbxContrasenia = new DevExpress.XtraEditors.GroupControl();
			this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
			this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.txtContrasena.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxContrasenia)).BeginInit();
			this.pbxContrasenia.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblContrasena
			// 
			this.lblContrasena.Location = new System.Drawing.Point(21, 22);
			this.lblContrasena.Name = "lblContrasena";
			this.lblContrasena.Size = new System.Drawing.Size(230, 17);
			this.lblContrasena.TabIndex = 1;
			this.lblContrasena.Text = "Ingrese el password del archivo de politicas";
			this.lblContrasena.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtContrasena
			// 
			this.txtContrasena.Location = new System.Drawing.Point(21, 45);
			this.txtContrasena.Name = "txtContrasena";
			this.txtContrasena.Properties.Mask.EditMask = "(?=.*\\d).{4,20}";
			this.txtContrasena.Properties.Mask.IgnoreMaskBlank = true;
			this.txtContrasena.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.txtContrasena.Properties.MaxLength = 20;
			this.txtContrasena.Properties.PasswordChar = '*';
			this.txtContrasena.Size = new System.Drawing.Size(151, 20);
			this.txtContrasena.TabIndex = 2;
			this.txtContrasena.Tag = "";
			this.txtContrasena.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtContrasena_InvalidValue);
			this.txtContrasena.Validating += new System.ComponentModel.CancelEventHandler(this.txtContrasena_Properties_Validating);
			// 
			// pbxContrasenia
			// 
			this.pbxContrasenia.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pbxContrasenia.Appearance.Options.UseBackColor = true;
			this.pbxContrasenia.Controls.Add(this.btnCancelar);
			this.pbxContrasenia.Controls.Add(this.btnAceptar);
			this.pbxContrasenia.Controls.Add(this.lblContrasena);
			this.pbxContrasenia.Controls.Add(this.txtContrasena);
			this.pbxContrasenia.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbxContrasenia.Location = new System.Drawing.Point(2, 2);
			this.pbxContrasenia.Name = "pbxContrasenia";
			this.pbxContrasenia.Size = new System.Drawing.Size(279, 116);
			this.pbxContrasenia.TabIndex = 5;
			// 
			// btnCancelar
			// 
			this.btnCancelar.Location = new System.Drawing.Point(196, 81);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(73, 23);
			this.btnCancelar.TabIndex = 4;
			this.btnCancelar.Text = "Cancelar";
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// btnAceptar
			// 
			this.btnAceptar.Location = new System.Drawing.Point(108, 81);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.RenderMode = DevExpress.XtraEditors.Controls.RenderMode.Flat;
			this.btnAceptar.Size = new System.Drawing.Size(77, 23);
			this.btnAceptar.TabIndex = 3;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = System.Drawing.Color.RoyalBlue;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControl1.Controls.Add(this.pbxContrasenia);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(283, 120);
			this.panelControl1.TabIndex = 6;
			// 
			// PedirContrasena
			// 
			this.AcceptButton = this.btnAceptar;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(283, 120);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LookAndFeel.SkinName = "The Asphalt World";
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PedirContrasena";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Autenticación";
			this.Activated += new System.EventHandler(this.FrmPedirContrasena_Activated);
			this.Load += new System.EventHandler(this.TFrmPedirContrasena_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TFrmPedirContrasena_Closing);
			((System.ComponentModel.ISupportInitialize)(this.txtContrasena.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxContrasenia)).EndInit();
			this.pbxContrasenia.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public string Contrasenia
		{
			get {return contrasenia;}
		}

		public PasswordDialog()
		{
			InitializeComponent();
			contrasenia = String.Empty;
			cancelarCerrar = false;
		}
		/// <summary>
		/// Crea una instancia de la clase PedirContrasena
		/// </summary>
		/// <param name="contrasenia">Contraseña que se le pide al usuario.</param>
		public PasswordDialog(String contrasenia)
		{
			InitializeComponent();
			// The preset value is not shown in the text box; it only comes back through
			// Contrasenia if the user cancels.
			this.contrasenia = contrasenia;
			cancelarCerrar = false;
		}

		/// <summary>
		/// Se dispara al presionar el botón cancelar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancelar_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Se dispara cuando se cierra el formulario.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TFrmPedirContrasena_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clearing the flag before returning means a second Close call goes through, for
			// example after a corrected entry.
			if (cancelarCerrar)
			{
				e.Cancel = true;
				cancelarCerrar = false;
				return;
			}
		}

		/// <summary>
		/// Se dispara al presionar el botón Aceptar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAceptar_Click(object sender, EventArgs e)
		{			
			// The text is copied before Close so the value survives the form closing.
			contrasenia = txtContrasena.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Se dispara cuando el formulario se está cargando, inicializa las variables necesarias
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TFrmPedirContrasena_Load(object sender, EventArgs e)
		{			  
		}

		/// <summary>
		/// Se dispara cuando el textbox está siendo validado
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtContrasena_Properties_Validating(object sender, CancelEventArgs e)
		{
		}

		private void txtContrasena_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{

		}

		/// <summary>
		/// Se dispara cuando el formulario se activa
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmPedirContrasena_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the window regains focus, so the cursor returns to the
			// password box every time.
			txtContrasena.Focus();
		}
	}
}
