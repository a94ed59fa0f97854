namespace Opus.Control.Aplicacion.Services.CatalogosGenerales.TransferenciaEntreCatalogos
{
    partial class TransferenciaDialog
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se están usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferenciaDialog));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPageInicio = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageInstanciaOrigen = new DevExpress.XtraWizard.WizardPage();
            this.configurarRepositorioUCOrigen = new JalreRex.Gui.SQLServersDialog.ConfigurarRepositorioUC();
            this.wizardPageInstanciaDestino = new DevExpress.XtraWizard.WizardPage();
            this.configurarRepositorioUCDestino = new JalreRex.Gui.SQLServersDialog.ConfigurarRepositorioUC();
            this.wizardPageProgreso = new DevExpress.XtraWizard.WizardPage();
            this.labelControl = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.wizardPageConfirmacion = new DevExpress.XtraWizard.WizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizardPageInstanciaOrigen.SuspendLayout();
            this.wizardPageInstanciaDestino.SuspendLayout();
            this.wizardPageProgreso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).BeginInit();
            this.wizardPageConfirmacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Appearance.Options.UseFont = true;
            this.wizardControl.Controls.Add(this.welcomeWizardPageInicio);
            this.wizardControl.Controls.Add(this.wizardPageInstanciaOrigen);
            this.wizardControl.Controls.Add(this.wizardPageInstanciaDestino);
            this.wizardControl.Controls.Add(this.wizardPageProgreso);
            this.wizardControl.Controls.Add(this.wizardPageConfirmacion);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPageInicio,
            this.wizardPageInstanciaOrigen,
            this.wizardPageInstanciaDestino,
            this.wizardPageProgreso,
            this.wizardPageConfirmacion,
            this.completionWizardPage});
            this.wizardControl.Size = new System.Drawing.Size(821, 567);
            this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl_NextClick);
            // 
            // welcomeWizardPageInicio
            // 
            this.welcomeWizardPageInicio.Name = "welcomeWizardPageInicio";
            this.welcomeWizardPageInicio.Size = new System.Drawing.Size(621, 409);
            // 
            // wizardPageInstanciaOrigen
            // 
            this.wizardPageInstanciaOrigen.Controls.Add(this.configurarRepositorioUCOrigen);
            this.wizardPageInstanciaOrigen.DescriptionText = "Ubicación del catálogo que contiene la información que se copiará a otro repositor" +
    "io de catálogos";
            this.wizardPageInstanciaOrigen.Name = "wizardPageInstanciaOrigen";
            this.wizardPageInstanciaOrigen.Size = new System.Drawing.Size(763, 441);
            this.wizardPageInstanciaOrigen.Text = "Repositorio Origen";
            // 
            // configurarRepositorioUCOrigen
            // 
            this.configurarRepositorioUCOrigen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.configurarRepositorioUCOrigen.ConexionConBD = null;
            this.configurarRepositorioUCOrigen.DatabaseInfo = ((JalreRex.Data.DataRepositoryInfo)(resources.GetObject("configurarRepositorioUCOrigen.DatabaseInfo")));
            this.configurarRepositorioUCOrigen.Location = new System.Drawing.Point(0, 0);
            this.configurarRepositorioUCOrigen.Name = "configurarRepositorioUCOrigen";
            this.configurarRepositorioUCOrigen.RepositoryReference = null;
            this.configurarRepositorioUCOrigen.Size = new System.Drawing.Size(760, 440);
            this.configurarRepositorioUCOrigen.TabIndex = 0;
            this.configurarRepositorioUCOrigen.CambioConexion += new System.EventHandler(this.configurarRepositorioUCOrigen_CambioConexion);
            // 
            // wizardPageInstanciaDestino
            // 
            this.wizardPageInstanciaDestino.AllowBack = false;
            this.wizardPageInstanciaDestino.Controls.Add(this.configurarRepositorioUCDestino);
            this.wizardPageInstanciaDestino.DescriptionText = "Ubicación del catálogo a donde se copiará la información del repositorio origen";
            this.wizardPageInstanciaDestino.Name = "wizardPageInstanciaDestino";
            this.wizardPageInstanciaDestino.Size = new System.Drawing.Size(763, 441);
            this.wizardPageInstanciaDestino.Text = "Repositorio Destino";
            // 
            // configurarRepositorioUCDestino
            // 
            this.configurarRepositorioUCDestino.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.configurarRepositorioUCDestino.ConexionConBD = null;
            this.configurarRepositorioUCDestino.DatabaseInfo = ((JalreRex.Data.DataRepositoryInfo)(resources.GetObject("configurarRepositorioUCDestino.DatabaseInfo")));
            this.configurarRepositorioUCDestino.Location = new System.Drawing.Point(0, 0);
            this.configurarRepositorioUCDestino.Name = "configurarRepositorioUCDestino";
            this.configurarRepositorioUCDestino.RepositoryReference = null;
            this.configurarRepositorioUCDestino.Size = new System.Drawing.Size(763, 440);
            this.configurarRepositorioUCDestino.TabIndex = 0;
            this.configurarRepositorioUCDestino.CambioConexion += new System.EventHandler(this.ConfigurarRepositorioUCDestino_CambioConexion);
            // 
            // wizardPageProgreso
            // 
            this.wizardPageProgreso.AllowBack = false;
            this.wizardPageProgreso.AllowCancel = false;
            this.wizardPageProgreso.AllowNext = false;
            this.wizardPageProgreso.Controls.Add(this.labelControl);
            this.wizardPageProgreso.Controls.Add(this.marqueeProgressBarControl);
            this.wizardPageProgreso.Name = "wizardPageProgreso";
            this.wizardPageProgreso.Size = new System.Drawing.Size(621, 409);
            this.wizardPageProgreso.Text = "Progreso";
            // 
            // labelControl
            // 
            this.labelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.labelControl.Appearance.Options.UseFont = true;
            this.labelControl.Location = new System.Drawing.Point(255, 134);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new System.Drawing.Size(136, 13);
            this.labelControl.TabIndex = 5;
            this.labelControl.Text = "Transfiriendo información...";
            // 
            // marqueeProgressBarControl
            // 
            this.marqueeProgressBarControl.EditValue = 0;
            this.marqueeProgressBarControl.Location = new System.Drawing.Point(129, 153);
            this.marqueeProgressBarControl.Name = "marqueeProgressBarControl";
            this.marqueeProgressBarControl.Properties.ShowTitle = true;
            this.marqueeProgressBarControl.Size = new System.Drawing.Size(350, 18);
            this.marqueeProgressBarControl.SkinName = "";
            this.marqueeProgressBarControl.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.marqueeProgressBarControl.TabIndex = 4;
            // 
            // wizardPageConfirmacion
            // 
            this.wizardPageConfirmacion.AllowCancel = false;
            this.wizardPageConfirmacion.Controls.Add(this.labelControl1);
            this.wizardPageConfirmacion.Name = "wizardPageConfirmacion";
            this.wizardPageConfirmacion.Size = new System.Drawing.Size(621, 409);
            this.wizardPageConfirmacion.Text = "Confirmación";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(139, 134);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(317, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "La transferencia terminó exitosamente, puede hacer clic en Terminar";
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Name = "completionWizardPage";
            this.completionWizardPage.Size = new System.Drawing.Size(621, 409);
            // 
            // TransferenciaDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 567);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl);
            this.Name = "TransferenciaDialog";
            this.Text = "Asistente para la transferencia de catálogos";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizardPageInstanciaOrigen.ResumeLayout(false);
            this.wizardPageInstanciaDestino.ResumeLayout(false);
            this.wizardPageProgreso.ResumeLayout(false);
            this.wizardPageProgreso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).EndInit();
            this.wizardPageConfirmacion.ResumeLayout(false);
            this.wizardPageConfirmacion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPageInicio;
        private DevExpress.XtraWizard.WizardPage wizardPageInstanciaOrigen;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private JalreRex.Gui.SQLServersDialog.ConfigurarRepositorioUC configurarRepositorioUCOrigen;
        private DevExpress.XtraWizard.WizardPage wizardPageInstanciaDestino;
        private JalreRex.Gui.SQLServersDialog.ConfigurarRepositorioUC configurarRepositorioUCDestino;
        private DevExpress.XtraWizard.WizardPage wizardPageProgreso;
        private DevExpress.XtraEditors.LabelControl labelControl;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl;
        DevExpress.XtraWizard.WizardPage wizardPageConfirmacion;
        DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
