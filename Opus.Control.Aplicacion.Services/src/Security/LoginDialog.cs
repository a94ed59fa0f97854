/*
 * Shows a fixed-size dialog that collects a user name and a password; the password editor masks
 * its text with asterisks. The UserName and Password properties read and write the editors
 * directly, so the caller opens the dialog modally and reads them after it closes. The Aceptar
 * button returns DialogResult.OK and the Cancelar button returns Cancel, and Enter triggers
 * Aceptar.
 */
#region

using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalreRex.Commons.Localization;

#endregion

namespace Opus.Control.Aplicacion.Services.Security
{
  /// <summary>
  ///   Dialogo para capturar la identidad del usuario
  /// </summary>
  public class LoginDialog : XtraForm
  {
    #region Constructores

    public LoginDialog()
    {
      InitializeComponent();
    }

    /// <param name="userName">Texto inicial para el nombre de usuario</param>
    /// <param name="password">Texto inicial para el password</param>
    public LoginDialog(string userName, string password)
    {
      // InitializeComponent must run first because it creates the editors; assigning Text before
      // that would dereference null fields.
      InitializeComponent();
      textEditUserName.Text = userName;
      textEditPassword.Text = password;
    }

    #endregion

    #region Propiedades

    /// <summary>
    ///   Nombre de usuario
    /// </summary>
    public string UserName
    {
      // No copy is kept, so each read returns whatever the editor holds at that moment.
      get { return textEditUserName.Text; }
      set { textEditUserName.Text = value; }
    }

    /// <summary>
    ///   Password de usuario
    /// </summary>
    public string Password
    {
      get { return textEditPassword.Text; }
      set { textEditPassword.Text = value; }
    }

    #endregion

    #region Overrides

    /// <summary>
    ///   Descarta los recursos
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit dispose, while the base class always
      // runs its own cleanup.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;

    private GroupBox groupBox1;
    private LabelControl labelControlUserName;
    private TextEdit textEditPassword;
    private TextEdit textEditUserName;
    private LabelControl labelControlPassword;
    private SimpleButton buttonAceptar;
    private SimpleButton buttonCancelar;

    /// <summary>
    ///   Inicializa los componentes de la ventana
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginDialog));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
      this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
      this.labelControlUserName = new DevExpress.XtraEditors.LabelControl();
      this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
      this.buttonAceptar = new DevExpress.XtraEditors.SimpleButton();
      this.buttonCancelar = new DevExpress.XtraEditors.SimpleButton();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
      this.SuspendLayout();
      this.groupBox1.Controls.Add(this.textEditUserName);
      this.groupBox1.Controls.Add(this.labelControlPassword);
      this.groupBox1.Controls.Add(this.labelControlUserName);
      this.groupBox1.Controls.Add(this.textEditPassword);
      this.groupBox1.Location = new System.Drawing.Point(3, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(211, 99);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Capture su identidad";
      this.textEditUserName.EditValue = "";
      this.textEditUserName.Location = new System.Drawing.Point(105, 22);
      this.textEditUserName.Name = "textEditUserName";
      this.textEditUserName.Size = new System.Drawing.Size(100, 20);
      this.textEditUserName.TabIndex = 2;
      this.labelControlPassword.Location = new System.Drawing.Point(70, 50);
      this.labelControlPassword.Name = "labelControlPassword";
      this.labelControlPassword.Size = new System.Drawing.Size(29, 13);
      this.labelControlPassword.TabIndex = 3;
      this.labelControlPassword.Text = "Clave:";
      this.labelControlUserName.Location = new System.Drawing.Point(54, 24);
      this.labelControlUserName.Name = "labelControlUserName";
      this.labelControlUserName.Size = new System.Drawing.Size(46, 13);
      this.labelControlUserName.TabIndex = 1;
      this.labelControlUserName.Text = "Usuario: ";
      this.textEditPassword.EditValue = "";
      this.textEditPassword.Location = new System.Drawing.Point(105, 48);
      this.textEditPassword.Name = "textEditPassword";
      this.textEditPassword.Properties.PasswordChar = '*';
      this.textEditPassword.Size = new System.Drawing.Size(100, 20);
      this.textEditPassword.TabIndex = 4;
      this.buttonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonAceptar.Location = new System.Drawing.Point(31, 107);
      this.buttonAceptar.Name = "buttonAceptar";
      this.buttonAceptar.Size = new System.Drawing.Size(80, 24);
      this.buttonAceptar.TabIndex = 5;
      this.buttonAceptar.Text = "Aceptar";
      this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancelar.Location = new System.Drawing.Point(117, 107);
      this.buttonCancelar.Name = "buttonCancelar";
      this.buttonCancelar.Size = new System.Drawing.Size(85, 24);
      this.buttonCancelar.TabIndex = 6;
      this.buttonCancelar.Text = "Cancelar";
      this.AcceptButton = this.buttonAceptar;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(210, 138);
      this.Controls.Add(this.buttonCancelar);
      this.Controls.Add(this.buttonAceptar);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Location = new System.Drawing.Point(246, 113);
      this.Name = "LoginDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Capture su identidad";
      this.groupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
