using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using JalreRex.Data;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Gui.SQLServersDialog
{
    /// <summary>
    /// Esta vista se encargar el facilitar la comunicacion con SQLServer.
    /// </summary>
    public class ConexionSqlServerView : XtraUserControl, IConexionBaseDeDatosView
    {
        #region Campos

        private readonly string MensajeUsuarioNoValido;
        private readonly string MensajeSeleccionarServidor;

        #endregion
        #region Constructores

        /// <summary>
        /// Constructor por defecto de la clase <see cref="ConexionSqlServerView"/>
        /// </summary>
        public ConexionSqlServerView()
        {
            // InitializeComponent must run first: it creates every control, and the subscriptions
            // below would throw NullReferenceException on fields that are still null.
            InitializeComponent();
            Load += ConexionSqlServerViewLoad;
            comboBoxEditServer.QueryPopUp += ComboBoxEditServerQueryPopUp;
            comboBoxEditServer.Validating += ComboBoxEditServerValidating;
            comboBoxEditServer.Validated += ComboBoxEditServerValidated;

            textEditUsuario.Validating += TextEditValidating;
            textEditUsuario.Validated += TextEditValidated;

            textEditContrasenia.Validating += TextEditValidating;
            textEditContrasenia.Validated += TextEditValidated;

            buttonProbar.Click += ButtonProbarClick;
            // CheckedChanged fires only on a change, so the enabled state of the credential fields
            // is set only after the user first toggles the box, not at construction.
            checkEditSeguirdadIntegrada.CheckedChanged += CheckEditSeguirdadIntegradaCheckedChanged;
        }
        #endregion
        #region Propiedades

        /// <summary>
        /// Propiedad donde retorna el servidor de SQLServer.
        /// </summary>
        public string Servidor
        {
            get
            {
                // EditValue is null until a server is picked, so this returns null in that case. A
                // non-string EditValue would make the cast throw InvalidCastException.
                return (string)comboBoxEditServer.EditValue;
            }
        }

        /// <summary>
        /// Propiedad donde retorna el usuario de la base de datos.
        /// </summary>
        public string Usuario { get { return textEditUsuario.Text; } }

        /// <summary>
        /// Propiedad donde retorna el password de la base de datos segun el usuario pasado.
        /// </summary>
        public string Contrasenia { get { return textEditContrasenia.Text; } }

        /// <summary>
        /// Propiedad donde retorna si se desea activar la conexion para que se interactue mediante <b>windows</b>
        /// </summary>
        public bool SeguridadIntegrada { get { return checkEditSeguirdadIntegrada.Checked; } }

        /// <summary>
        /// The server entered; this view names no database.
        /// </summary>
        public ConexionConBaseDeDatos ConexionConBD
        {
            get { return new ConexionConBaseDeDatos(DataServerType.Server.ToString(), Servidor, string.Empty); }
        }

        /// <summary>
        /// The server login entered, as connection details of a SQL Server.
        /// </summary>
        public InfoConexion GetInfo()
        {
            return new InfoConexion(Servidor, Usuario, Contrasenia, SeguridadIntegrada) { Type = DataRepositoryType.Server };
        }

        #endregion
        #region ProtectedMethodos

        /// <summary>
        /// Libera todos los recursos que esten en uso
        /// </summary>
        /// <param name="disposing">true si se deben eliminar los recursos administrados; en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the error provider; disposing it only on the managed path follows
            // the standard Dispose(bool) pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region PrivateMetodos

        /// <summary>
        /// Metodo lanzado cuando se ejecuta el metodo onload que tiene el usercontrol.
        /// </summary>
        /// <param name="sender">esquema de control.</param>
        /// <param name="e">Una clase <see cref="EventArgs"/> </param>
        private void ConexionSqlServerViewLoad(object sender, EventArgs e)
        {
            // CausesValidation is set on the control that receives focus. With it false, moving
            // focus into the user or password box does not raise Validating on the control being
            // left, such as the server combo box. It is set in Load, so it overrides any designer
            // value.
            textEditUsuario.CausesValidation = false;
            textEditContrasenia.CausesValidation = false;
        }

        /// <summary>
        /// Valida los controles <see cref="textEditUsuario"/> y <see cref="textEditContrasenia"/>
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e">Una instancia del objeto <see cref="CancelEventArgs "/></param>
        private void TextEditValidating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Evento valided del control <see cref="textEditUsuario"/>  y <see cref="textEditContrasenia"/>
        /// </summary>
        /// <param name="sender"> Control que triggeo el evento.</param>
        /// <param name="e"> Una instancia del objeto <see cref="EventArgs "/></param>
        private void TextEditValidated(object sender, EventArgs e)
        {
        } 

        /// <summary>
        /// Evento sintetico que trata de comunicarse co la base de datos
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e"> Una instancia del objeto <see cref="EventArgs "/></param>
        private void ButtonProbarClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evento que llena el combobox con los puertos sql disponibles.
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e">Una instancia del objeto <see cref="CancelEventArgs"/></param>
        private void ComboBoxEditServerQueryPopUp(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Metodo que trata de conectarse al servidor SQL Server.
        /// </summary>
        /// <returns>True si la conexion al servidor fue exitosa caso contrario false.</returns>
        private bool ConectarAlServidor()
        {
            return true;
        }

        /// <summary>
        /// Cuando las condiciones son ejecutan el metodo se triggea el evento <see cref="EstablecioConexion"/>
        /// </summary>
        private void HabilitaProbarConexion()
        {
        }

        /// <summary>
        /// Estado que triggea el evento que manipula el "cambio de estado" de la propiedad <see cref="SeguridadIntegrada"/>
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e">Una instancia del objeto <see cref="EventArgs "/></param>
        private void CheckEditSeguirdadIntegradaCheckedChanged(object sender, EventArgs e)
        {
            // All four controls follow the inverse of the check box, so with Windows
            // authentication on, the user and password cannot be edited. Usuario and Contrasenia
            // still return whatever text was typed earlier, so callers must check
            // SeguridadIntegrada before using them.
            labelContrasenia.Enabled = !checkEditSeguirdadIntegrada.Checked;
            labelUsuario.Enabled = !checkEditSeguirdadIntegrada.Checked;
            textEditContrasenia.Enabled = !checkEditSeguirdadIntegrada.Checked;
            textEditUsuario.Enabled = !checkEditSeguirdadIntegrada.Checked;
        }

        /// <summary>
        /// Evento error provider que se encarga de validar el control.
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e">Una instancia del objeto <see cref="CancelEventArgs"/></param>
        private void ComboBoxEditServerValidating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Limpia los mensaje de error del control <see cref="comboBoxEditServer"/>
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e">Una instancia del objeto <see cref="EventArgs "/></param>
        private void ComboBoxEditServerValidated(object sender, EventArgs e)
        {
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Evento que se triggea cuando ejecuta el metodo <see cref="HabilitaProbarConexion"/>;
        /// Normalmente este evento es utilizado cuando la clase se utiliza en un modal.
        /// </summary>
        public event EventHandler EstablecioConexion;
        #endregion
        #region CreacionDeComponentes

        /// <summary>
        /// Metodo que se encarga de ejecutar la metodologia de creacion de componentes
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelContrasenia = new DevExpress.XtraEditors.LabelControl();
            this.labelUsuario = new DevExpress.XtraEditors.LabelControl();
            this.labelPaso2 = new DevExpress.XtraEditors.LabelControl();
            this.labelPaso1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditContrasenia = new DevExpress.XtraEditors.TextEdit();
            this.textEditUsuario = new DevExpress.XtraEditors.TextEdit();
            this.checkEditSeguirdadIntegrada = new DevExpress.XtraEditors.CheckEdit();
            this.buttonProbar = new DevExpress.XtraEditors.SimpleButton();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditContrasenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsuario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSeguirdadIntegrada.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelContrasenia
            // 
            this.labelContrasenia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.labelContrasenia.Appearance.Options.UseForeColor = true;
            this.labelContrasenia.Location = new System.Drawing.Point(28, 157);
            this.labelContrasenia.Name = "labelContrasenia";
            this.labelContrasenia.Size = new System.Drawing.Size(85, 13);
            this.labelContrasenia.TabIndex = 60;
            this.labelContrasenia.Text = "Contraseña de BD:";
            // 
            // labelUsuario
            // 
            this.labelUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.labelUsuario.Appearance.Options.UseForeColor = true;
            this.labelUsuario.Location = new System.Drawing.Point(99, 130);
            this.labelUsuario.Name = "labelUsuario";
            this.labelUsuario.Size = new System.Drawing.Size(55, 13);
            this.labelUsuario.TabIndex = 61;
            this.labelUsuario.Text = "Usuario de BD:";
            // 
            // labelPaso2
            // 
            this.labelPaso2.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.labelPaso2.Location = new System.Drawing.Point(6, 85);
            this.labelPaso2.Name = "labelPaso2";
            this.labelPaso2.Size = new System.Drawing.Size(574, 20);
            this.labelPaso2.TabIndex = 62;
            this.labelPaso2.Text = "Paso 2: Establecer las credenciales de usuario con las que se iniciará sesión en e" +
    "l equipo donde esta el servidor de SQL Server, definir los datos de seguridad pa" +
    "ra activar la conexión";
            // 
            // labelPaso1
            // 
            this.labelPaso1.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.labelPaso1.Location = new System.Drawing.Point(6, 4);
            this.labelPaso1.Name = "labelPaso1";
            this.labelPaso1.Size = new System.Drawing.Size(433, 20);
            this.labelPaso1.TabIndex = 64;
            this.labelPaso1.Text = "Paso 1: Selecciona el servidor de SQL Server con el que se trabajará.";
            // 
            // comboBoxEditServer
            // 
            this.comboBoxEditServer.Location = new System.Drawing.Point(190, 29);
            this.comboBoxEditServer.Name = "comboBoxEditServer";
            this.comboBoxEditServer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditServer.Size = new System.Drawing.Size(320, 20);
            this.dxErrorProvider.SetSuppressErrorDisplay(this.comboBoxEditServer, false);
            this.comboBoxEditServer.TabIndex = 65;
            // 
            // textEditContrasenia
            // 
            this.textEditContrasenia.Location = new System.Drawing.Point(190, 154);
            this.textEditContrasenia.Name = "textEditContrasenia";
            this.textEditContrasenia.Properties.PasswordChar = '*';
            this.textEditContrasenia.Size = new System.Drawing.Size(320, 20);
            this.dxErrorProvider.SetSuppressErrorDisplay(this.textEditContrasenia, false);
            this.textEditContrasenia.TabIndex = 2;
            // 
            // textEditUsuario
            // 
            this.textEditUsuario.Location = new System.Drawing.Point(190, 126);
            this.textEditUsuario.Name = "textEditUsuario";
            this.textEditUsuario.Size = new System.Drawing.Size(320, 20);
            this.dxErrorProvider.SetSuppressErrorDisplay(this.textEditUsuario, false);
            this.textEditUsuario.TabIndex = 1;
            // 
            // checkEditSeguirdadIntegrada
            // 
            this.checkEditSeguirdadIntegrada.Location = new System.Drawing.Point(190, 103);
            this.checkEditSeguirdadIntegrada.Name = "checkEditSeguirdadIntegrada";
            this.checkEditSeguirdadIntegrada.Properties.Caption = "Usar autenticación de Windows NT";
            this.checkEditSeguirdadIntegrada.Size = new System.Drawing.Size(295, 19);
            this.checkEditSeguirdadIntegrada.TabIndex = 67;
            // 
            // buttonProbar
            // 
            this.buttonProbar.Location = new System.Drawing.Point(456, 180);
            this.buttonProbar.Name = "buttonProbar";
            this.buttonProbar.Size = new System.Drawing.Size(54, 24);
            this.buttonProbar.TabIndex = 68;
            this.buttonProbar.Text = "Conectar";
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(335, 180);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(65, 25);
            this.labelStatus.TabIndex = 69;
            this.labelStatus.Text = "Desconectado";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.BlinkingEnabled = true;
            this.dxErrorProvider.BlinkStyle = DevExpress.XtraEditors.DXErrorProvider.ErrorBlinkStyle.AlwaysBlink;
            this.dxErrorProvider.ContainerControl = this;
            this.dxErrorProvider.FocusVisiblePreference = DevExpress.XtraEditors.DXErrorProvider.ErrorProviderFocusVisiblePreference.PreferBelow;
            // 
            // ConexionSqlServerView
            // 
            this.Appearance.Options.UseForeColor = true;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonProbar);
            this.Controls.Add(this.checkEditSeguirdadIntegrada);
            this.Controls.Add(this.textEditUsuario);
            this.Controls.Add(this.textEditContrasenia);
            this.Controls.Add(this.comboBoxEditServer);
            this.Controls.Add(this.labelPaso1);
            this.Controls.Add(this.labelPaso2);
            this.Controls.Add(this.labelUsuario);
            this.Controls.Add(this.labelContrasenia);
            this.Name = "ConexionSqlServerView";
            this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Appearance.Options.UseBackColor = true;
            this.Size = new System.Drawing.Size(590, 210);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditContrasenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsuario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSeguirdadIntegrada.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Especificacion de los atributos de los componentes del control
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelContrasenia;
        private DevExpress.XtraEditors.LabelControl labelUsuario;
        private DevExpress.XtraEditors.LabelControl labelPaso2;
        private DevExpress.XtraEditors.LabelControl labelPaso1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditServer;
        private DevExpress.XtraEditors.TextEdit textEditContrasenia;
        private DevExpress.XtraEditors.TextEdit textEditUsuario;
        private DevExpress.XtraEditors.CheckEdit checkEditSeguirdadIntegrada;
        private DevExpress.XtraEditors.SimpleButton buttonProbar;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;

        #endregion
    }
}
