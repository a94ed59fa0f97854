using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JalreRex.Data;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;


namespace JalreRex.Gui.SQLServersDialog
{
    /// <summary>
    /// Esta vista nos provee la funcionalidad de elegir la base de datos.
    /// </summary>
    public partial class SeleccionaCarpetaDatosView : UserControl, ICarpetaDeDatosView
    {
        #region Constructores

        /// <summary>
        /// Constructor por defecto de la clase <see cref="SeleccionaCarpetaDatosView"/>
        /// </summary>
        public SeleccionaCarpetaDatosView()
        {
            // Handlers are attached after InitializeComponent, because the ButtonEdit does not
            // exist before it runs.
            InitializeComponent();
            buttonEditBuscaCarpeta.ButtonClick += ButtonEditBuscaCarpetaButtonClick;
            buttonEditBuscaCarpeta.EditValueChanged += buttonEditBuscaCarpeta_EditValueChanged;
        }

        #endregion

        #region Propiedades

        private string _carpetaPredefinida;

        /// <summary>
        /// Propiedad de uso publico que expone la carpeta Data del proyecto SqlServer.
        /// </summary>
        public string Carpeta
        {
            get
            {
                string path = buttonEditBuscaCarpeta.Text;
                // The predefined name is appended unless it already appears anywhere in the text
                // as a substring. With "Data", "C:\Sql" becomes "C:\Sql\Data" and "C:\Sql\Data" is
                // returned unchanged. "C:\Database" is also returned unchanged because it contains
                // "Data". Empty text gives "\Data". If CarpetaPredefinida was never set, Contains
                // receives null and throws ArgumentNullException.
                path = path.Contains(_carpetaPredefinida) ? path : $@"{path}\{_carpetaPredefinida}";
                return path;
            }
        }

        /// <summary>
        /// Propiedad que asigna el texto predefinido actual.
        /// </summary>
        public string CarpetaPredefinida
        {
            // This is write-only and has no default, so it must be assigned before Carpeta is
            // read.
            set { _carpetaPredefinida = value; }
        }

        /// <summary>
        /// The chosen folder, as connection details of a local (LocalDB) data folder.
        /// </summary>
        public InfoConexion GetInfo()
        {
            return new InfoConexion(null, folder: Carpeta) { Type = DataRepositoryType.LocalDb };
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Evento que se triggea cuando se cambia la ruta de la carpeta del Data.
        /// </summary>
        public event EventHandler CambioUbicacionCarpeta;
        #endregion     

        #region PrivateMetodos
        /// <summary>
        /// Este metodo se triggea cuando el cambio a la ventana de dialogo y selecciona una carpeta segun el patron pasado.
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e">Una instancia del objeto <see cref="ButtonPressedEventArgs"/></param>
        private void ButtonEditBuscaCarpetaButtonClick(object sender, ButtonPressedEventArgs e)
        {
        
        }

        /// <summary>
        /// Evento que calcula el espacio total y libre en el disco duro.
        /// </summary>
        /// <param name="sender">Control que triggeo el evento.</param>
        /// <param name="e">Una instancia del objeto <see cref="EventArgs"/></param>
        private void buttonEditBuscaCarpeta_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Libera todos los recursos que esten en uso
        /// </summary>
        /// <param name="disposing">true si se deben eliminar los recursos administrados; en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region CreacionDeComponentes

        /// <summary>
        /// Metodo que se encarga de la creacion de componentes de la clase.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeleccionaCarpetaDatosView));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.labelSeleccionar = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditBuscaCarpeta = new DevExpress.XtraEditors.ButtonEdit();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditBuscaCarpeta.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSeleccionar
            // 
            this.labelSeleccionar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSeleccionar.Appearance.Options.UseTextOptions = true;
            this.labelSeleccionar.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelSeleccionar.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelSeleccionar.Location = new System.Drawing.Point(2, 2);
            this.labelSeleccionar.Name = "labelSeleccionar";
            this.labelSeleccionar.Size = new System.Drawing.Size(108, 26);
            this.labelSeleccionar.TabIndex = 0;
            this.labelSeleccionar.Text = "Localizar carpeta de datos:";
            // 
            // buttonEditBuscaCarpeta
            // 
            this.buttonEditBuscaCarpeta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditBuscaCarpeta.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditBuscaCarpeta.ImageOptions.Image")));
            this.buttonEditBuscaCarpeta.Location = new System.Drawing.Point(112, 4);
            this.buttonEditBuscaCarpeta.Name = "buttonEditBuscaCarpeta";
            this.buttonEditBuscaCarpeta.Properties.ReadOnly = true;
            this.buttonEditBuscaCarpeta.Size = new System.Drawing.Size(476, 22);
            superToolTip1.FixedTooltipWidth = true;
            toolTipTitleItem1.Appearance.Options.UseTextOptions = true;
            toolTipTitleItem1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            toolTipTitleItem1.Text = "Buscar carpeta";
            toolTipItem1.MaxWidth = 300;
            toolTipItem1.Text = "Busca la carpeta donde existe la base de datos que se desea cargar";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.MaxWidth = 500;
            this.buttonEditBuscaCarpeta.SuperTip = superToolTip1;
            this.buttonEditBuscaCarpeta.TabIndex = 1;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Seleccionar Carpeta con los Datos para continuar...";
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // SeleccionaCarpetaDatosView
            // 
            this.Controls.Add(this.buttonEditBuscaCarpeta);
            this.Controls.Add(this.labelSeleccionar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SeleccionaCarpetaDatosView";
            this.Size = new System.Drawing.Size(590, 30);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditBuscaCarpeta.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Especificacion de los atributos de los componentes del formulario
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelSeleccionar;
        private DevExpress.XtraEditors.ButtonEdit buttonEditBuscaCarpeta;
        private FolderBrowserDialog folderBrowserDialog;

        #endregion
    }
}
