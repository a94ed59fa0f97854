namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    partial class BaseSpreadsheetView
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSpreadsheetView));
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.cmdTransferirCalculo = new DevExpress.XtraEditors.SimpleButton();
            this.cmdActualizar = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cmdGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.cmdCalcular = new DevExpress.XtraEditors.SimpleButton();
            this.formulaBar = new SpreadsheetGear.Windows.Forms.FormulaBar();
            this.workbookView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            // 
            // cmdTransferirCalculo
            // 
            this.cmdTransferirCalculo.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdTransferirCalculo.Location = new System.Drawing.Point(507, 2);
            this.cmdTransferirCalculo.LookAndFeel.SkinName = "Blue";
            this.cmdTransferirCalculo.Name = "cmdTransferirCalculo";
            this.cmdTransferirCalculo.Size = new System.Drawing.Size(130, 23);
            this.cmdTransferirCalculo.TabIndex = 8;
            this.cmdTransferirCalculo.Text = "Transferir a presupuesto";
            this.cmdTransferirCalculo.Visible = false;
            // 
            // cmdActualizar
            // 
            this.cmdActualizar.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdActualizar.Location = new System.Drawing.Point(637, 2);
            this.cmdActualizar.LookAndFeel.SkinName = "Blue";
            this.cmdActualizar.Name = "cmdActualizar";
            this.cmdActualizar.Size = new System.Drawing.Size(75, 23);
            this.cmdActualizar.TabIndex = 13;
            this.cmdActualizar.Text = "Actualizar";
            this.cmdActualizar.Visible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.cmdGuardar);
            this.panelControl1.Controls.Add(this.cmdCalcular);
            this.panelControl1.Controls.Add(this.cmdTransferirCalculo);
            this.panelControl1.Controls.Add(this.cmdActualizar);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 578);
            this.panelControl1.LookAndFeel.SkinName = "Blue";
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(714, 27);
            this.panelControl1.TabIndex = 18;
            // 
            // cmdGuardar
            // 
            this.cmdGuardar.Appearance.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.cmdGuardar.Appearance.Options.UseForeColor = true;
            this.cmdGuardar.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdGuardar.Location = new System.Drawing.Point(357, 2);
            this.cmdGuardar.LookAndFeel.SkinName = "Blue";
            this.cmdGuardar.Name = "cmdGuardar";
            this.cmdGuardar.Size = new System.Drawing.Size(75, 23);
            this.cmdGuardar.TabIndex = 15;
            this.cmdGuardar.Text = "Guardar";
            this.cmdGuardar.Visible = false;
            // 
            // cmdCalcular
            // 
            this.cmdCalcular.Appearance.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.cmdCalcular.Appearance.Options.UseForeColor = true;
            this.cmdCalcular.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdCalcular.Location = new System.Drawing.Point(432, 2);
            this.cmdCalcular.LookAndFeel.SkinName = "Blue";
            this.cmdCalcular.Name = "cmdCalcular";
            this.cmdCalcular.Size = new System.Drawing.Size(75, 23);
            this.cmdCalcular.TabIndex = 14;
            this.cmdCalcular.Text = "Calcular";
            this.cmdCalcular.Visible = false;
            // 
            // formulaBar
            // 
            this.formulaBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.formulaBar.Location = new System.Drawing.Point(0, 0);
            this.formulaBar.Name = "formulaBar";
            this.formulaBar.Size = new System.Drawing.Size(714, 27);
            this.formulaBar.TabIndex = 1;
            this.formulaBar.TabStop = false;
            // 
            // workbookView
            // 
            this.workbookView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workbookView.FormulaBar = this.formulaBar;
            this.workbookView.Location = new System.Drawing.Point(0, 27);
            this.workbookView.Name = "workbookView";
            this.workbookView.Size = new System.Drawing.Size(714, 551);
            this.workbookView.TabIndex = 2;
            this.workbookView.WorkbookSetState = resources.GetString("workbookView.WorkbookSetState");
            // 
            // BaseSpreadsheetView
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(227, 241, 254);
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.workbookView);
            this.Controls.Add(this.formulaBar);
            this.Controls.Add(this.panelControl1);
            this.LookAndFeel.SkinName = "Blue";
            this.Name = "BaseSpreadsheetView";
            this.Size = new System.Drawing.Size(714, 605);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseSpreadsheetView_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public DevExpress.XtraEditors.SimpleButton cmdTransferirCalculo;
        public DevExpress.XtraEditors.SimpleButton cmdActualizar;
        public DevExpress.XtraEditors.SimpleButton cmdCalcular;
        public DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraBars.PopupMenu popupMenu1;
        protected DevExpress.XtraEditors.SimpleButton cmdGuardar;
        public SpreadsheetGear.Windows.Forms.FormulaBar formulaBar;
        public SpreadsheetGear.Windows.Forms.WorkbookView workbookView;
    }
}
