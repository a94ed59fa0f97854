/*
 * Shows an error dialog with a bold caption line, a read-only message, a link that toggles a
 * read-only log panel, and an abort button. The constructors chain from three arguments to two to
 * none, so every instance gets the default event type and the focused link before its texts are
 * filled in. Mostrar is the one-call entry point: it builds a dialog with details on, shows it
 * modally and disposes it. At Load the title and collapsed size are set, and each link click flips
 * between the collapsed and expanded heights.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalreRex.Commons
{
    /// <summary>
    /// Base error dialog: a message area and a link that toggles a read-only log panel. Window size
    /// is set in code, so the designer ClientSize is replaced when the form loads.
    /// </summary>
    public class ExceptionBaseMessageDialog : DevExpress.XtraEditors.XtraForm
    {
        private string errorMessage;
        private string errorLogText;

        private bool isExpanded;

        private string tipoDeEvento;

        #region Constructors

        public ExceptionBaseMessageDialog()
        {
            InitializeComponent();
            // Default event type, so the title reads "<product> - Excepción" unless a caller
            // changes it before Load.
            this.TipoDeEvento = "Excepción";
            // Other editors have AllowFocused off, so the link is the focusable control.
            this.ActiveControl = this.lnkMuestraLog;
        }

        /// <summary>
        /// Read only at Load to build the title, so set it before ShowDialog.
        /// </summary>
        public string TipoDeEvento
        {
            get { return tipoDeEvento; }
            set { tipoDeEvento = value; }
        }

        public ExceptionBaseMessageDialog(string msgError, string logError)
            : this() 
        {
            errorMessage = msgError;
            errorLogText = logError;

            this.textMessageError.Text = msgError;
            this.textLogError.Text = logError;
        }

        public ExceptionBaseMessageDialog(string msgOperacion, string msgError, string logError)
            : this(msgError, logError)
        {
            // Replaces the designer's default caption line shown above the message.
            this.textEditEtiqueta.Text = msgOperacion;
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelError;
        private DevExpress.XtraEditors.PanelControl panelLink;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.PanelControl panelDetail;
        private DevExpress.XtraEditors.MemoEdit textMessageError;
        private DevExpress.XtraEditors.MemoEdit textLogError;
        private DevExpress.XtraEditors.HyperLinkEdit lnkMuestraLog;
        protected DevExpress.XtraEditors.TextEdit textEditEtiqueta;
        protected DevExpress.XtraEditors.SimpleButton buttonAbort;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only. Shows or hides the link and the abort button together, so details can't be
        /// shown without the button.
        /// </summary>
        public bool ShowDetails
        {
            set { this.panelLink.Visible = value; this.buttonAbort.Visible = value; }
        }

        #endregion
        #region Methods

        public static DialogResult Mostrar(string mensaje, string excepcion)
        {
            // An ExceptionMessageDialog is built here, not this class; the using block disposes it
            // once ShowDialog returns.
            using (ExceptionMessageDialog dlg = new ExceptionMessageDialog(mensaje, excepcion))
            {
                dlg.ShowDetails = true;
                // Returns Abort when the button or Esc closes the dialog, because buttonAbort
                // carries that DialogResult and is also the CancelButton.
                return dlg.ShowDialog(); 
            }
        }

        #endregion
        #region Event Handlers

	    /// <summary>
	    /// Always opens collapsed at 539x201, whatever size the designer or a subclass gave it.
	    /// </summary>
	    private void SystemExceptionDialog_Load(object sender, EventArgs e)
	    {
            this.Text = String.Format("{0} - {1}", Application.ProductName, this.TipoDeEvento);
		    this.Width = 539;
		    this.Height= 201;
	    }

	    /// <summary>
	    /// Only the height changes (201 collapsed, 379 expanded), and isExpanded must match
	    /// panelDetail.Visible.
	    /// </summary>
	    private void LnkMuestraLogClick(object sender, EventArgs e)
	    {
		    // Each click adds or removes 178 pixels (379 − 201), the room given to the detail
		    // panel.
		    if (! this.isExpanded)
		    {
			    this.panelDetail.Visible = true;
			    this.Width = 539;
			    this.Height = 379;
			    this.isExpanded = true;
		    }
		    else
		    {
			    this.panelDetail.Visible = false;
			    this.Width = 539;
			    this.Height = 201;
			    this.isExpanded = false;
		    }
	    }

	    #endregion
	    protected override void Dispose(bool disposing)
	    {
		    // components stays null in the designer code shown, so only the base call releases the
		    // child controls.
		    if (disposing && (components != null))
		    {
			    components.Dispose();
		    }
		    base.Dispose(disposing);
	    }
	    /// <summary>
	    /// Controls are added detail-first, and WinForms docks the last-added control first:
	    /// panelError takes the top, panelLink sits below it, panelButtons takes the bottom, and
	    /// panelDetail fills the rest (312 − 100 − 28 − 34 = 150 client pixels in the designer
	    /// layout).
	    /// </summary>
	    private void InitializeComponent()
	    {
		    this.panelError = new DevExpress.XtraEditors.PanelControl();
		    this.textMessageError = new DevExpress.XtraEditors.MemoEdit();
		    this.textEditEtiqueta = new DevExpress.XtraEditors.TextEdit();
		    this.panelLink = new DevExpress.XtraEditors.PanelControl();
		    this.lnkMuestraLog = new DevExpress.XtraEditors.HyperLinkEdit();
		    this.panelButtons = new DevExpress.XtraEditors.PanelControl();
		    this.buttonAbort = new DevExpress.XtraEditors.SimpleButton();
		    this.panelDetail = new DevExpress.XtraEditors.PanelControl();
		    this.textLogError = new DevExpress.XtraEditors.MemoEdit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelError)).BeginInit();
		    this.panelError.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.textMessageError.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.textEditEtiqueta.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelLink)).BeginInit();
		    this.panelLink.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.lnkMuestraLog.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
		    this.panelButtons.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.panelDetail)).BeginInit();
		    this.panelDetail.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.textLogError.Properties)).BeginInit();
		    this.SuspendLayout();
			
		    this.panelError.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.panelError.Controls.Add(this.textMessageError);
		    this.panelError.Controls.Add(this.textEditEtiqueta);
		    this.panelError.Dock = System.Windows.Forms.DockStyle.Top;
		    this.panelError.Location = new System.Drawing.Point(0, 0);
		    this.panelError.Name = "panelError";
		    this.panelError.Padding = new System.Windows.Forms.Padding(3);
		    this.panelError.Size = new System.Drawing.Size(531, 100);
		    this.panelError.TabIndex = 2;
		    this.textMessageError.Dock = System.Windows.Forms.DockStyle.Fill;

		    this.textMessageError.Location = new System.Drawing.Point(3, 32);
		    this.textMessageError.Name = "textMessageError";
		    this.textMessageError.Properties.AllowFocused = false;
		    this.textMessageError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.textMessageError.Properties.ReadOnly = true;
		    this.textMessageError.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
		    this.textMessageError.Size = new System.Drawing.Size(525, 65);
		    this.textMessageError.TabIndex = 1;
		    this.textMessageError.UseOptimizedRendering = true;
		    this.textEditEtiqueta.Dock = System.Windows.Forms.DockStyle.Top;
            this.textEditEtiqueta.EditValue = "OPUS ha generado la siguiente excepción";
		    this.textEditEtiqueta.Location = new System.Drawing.Point(3, 3);
		    this.textEditEtiqueta.Name = "textEditEtiqueta";
		    this.textEditEtiqueta.Properties.AllowFocused = false;
		    this.textEditEtiqueta.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.textEditEtiqueta.Properties.Appearance.Options.UseFont = true;
		    this.textEditEtiqueta.Properties.AutoHeight = false;
		    this.textEditEtiqueta.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.textEditEtiqueta.Properties.ReadOnly = true;
		    this.textEditEtiqueta.Size = new System.Drawing.Size(525, 29);
		    this.textEditEtiqueta.TabIndex = 0;
		    this.panelLink.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.panelLink.Controls.Add(this.lnkMuestraLog);
		    this.panelLink.Dock = System.Windows.Forms.DockStyle.Top;
		    this.panelLink.Location = new System.Drawing.Point(0, 100);
		    this.panelLink.Name = "panelLink";
		    this.panelLink.Size = new System.Drawing.Size(531, 28);
		    this.panelLink.TabIndex = 3;
	        this.lnkMuestraLog.EditValue = "Haga clic aqui para mostrar más detalles.";
		    this.lnkMuestraLog.Location = new System.Drawing.Point(3, 3);
		    this.lnkMuestraLog.Name = "lnkMuestraLog";
		    this.lnkMuestraLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.lnkMuestraLog.Properties.ReadOnly = true;
		    this.lnkMuestraLog.Size = new System.Drawing.Size(203, 18);
		    this.lnkMuestraLog.TabIndex = 0;
		    this.lnkMuestraLog.Click += new System.EventHandler(this.LnkMuestraLogClick);
		    this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.panelButtons.Controls.Add(this.buttonAbort);
		    this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.panelButtons.Location = new System.Drawing.Point(0, 278);
		    this.panelButtons.Name = "panelButtons";

		    this.panelButtons.Size = new System.Drawing.Size(531, 34);
		    this.panelButtons.TabIndex = 4;
		    this.buttonAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		    this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
		    this.buttonAbort.Location = new System.Drawing.Point(444, 6);
		    this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 23);
		    this.buttonAbort.TabIndex = 0;
            this.buttonAbort.Text = "Cerrar OPUS";
		    this.panelDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.panelDetail.Controls.Add(this.textLogError);
		    this.panelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.panelDetail.Location = new System.Drawing.Point(0, 128);
		    this.panelDetail.Name = "panelDetail";
		    this.panelDetail.Size = new System.Drawing.Size(531, 150);
		    this.panelDetail.TabIndex = 5;
		    this.textLogError.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.textLogError.Location = new System.Drawing.Point(0, 0);
		    this.textLogError.Name = "textLogError";
		    this.textLogError.Properties.AllowFocused = false;
            this.textLogError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
		    this.textLogError.Properties.ReadOnly = true;
		    this.textLogError.Size = new System.Drawing.Size(531, 150);
		    this.textLogError.TabIndex = 0;
		    this.textLogError.UseOptimizedRendering = true;
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.CancelButton = this.buttonAbort;
		    this.ClientSize = new System.Drawing.Size(531, 312);
		    this.Controls.Add(this.panelDetail);
		    this.Controls.Add(this.panelButtons);
		    this.Controls.Add(this.panelLink);
		    this.Controls.Add(this.panelError);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "ExceptionBaseMessageDialog";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excepción en la aplicación";
		    this.Load += new System.EventHandler(this.SystemExceptionDialog_Load);
		    ((System.ComponentModel.ISupportInitialize)(this.panelError)).EndInit();
		    this.panelError.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.textMessageError.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.textEditEtiqueta.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelLink)).EndInit();
		    this.panelLink.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.lnkMuestraLog.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
		    this.panelButtons.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.panelDetail)).EndInit();
		    this.panelDetail.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.textLogError.Properties)).EndInit();
		    this.ResumeLayout(false);
	    }
    }
}
