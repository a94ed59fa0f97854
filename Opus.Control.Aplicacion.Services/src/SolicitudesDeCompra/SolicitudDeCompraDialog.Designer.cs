namespace Opus.Control.Aplicacion.Services.SolicitudesDeCompra
{
    partial class SolicitudDeCompraDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControlClave;
        private DevExpress.XtraEditors.TextEdit textEditClave;
        private DevExpress.XtraEditors.LabelControl labelControlDescripcion;
        private DevExpress.XtraEditors.MemoEdit memoEditDescripcion;
        private DevExpress.XtraEditors.LabelControl labelControlFecha;
        private DevExpress.XtraEditors.DateEdit dateEditFecha;
        private DevExpress.XtraEditors.LabelControl labelControlTipo;
        private DevExpress.XtraEditors.RadioGroup radioGroupTipo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControlObservaciones;
        private DevExpress.XtraEditors.CheckEdit checkEditGenerarFamilias;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAceptar;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancelar;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEditDocumento;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnClave;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescripcion;
        private DevExpress.XtraEditors.ButtonEdit buttonEditPartida;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControlCuentaEdc;
        private DevExpress.XtraEditors.ButtonEdit buttonEditEdc;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlClave = new DevExpress.XtraEditors.LabelControl();
            this.textEditClave = new DevExpress.XtraEditors.TextEdit();
            this.labelControlDescripcion = new DevExpress.XtraEditors.LabelControl();
            this.memoEditDescripcion = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlFecha = new DevExpress.XtraEditors.LabelControl();
            this.dateEditFecha = new DevExpress.XtraEditors.DateEdit();
            this.labelControlTipo = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupTipo = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridLookUpEditDocumento = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnClave = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescripcion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.memoEditObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlObservaciones = new DevExpress.XtraEditors.LabelControl();
            this.checkEditGenerarFamilias = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditPartida = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCuentaEdc = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditEdc = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescripcion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTipo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditDocumento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerarFamilias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPartida.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEdc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlClave
            // 
            this.labelControlClave.Location = new System.Drawing.Point(12, 12);
            this.labelControlClave.Name = "labelControlClave";
            this.labelControlClave.Size = new System.Drawing.Size(95, 13);
            this.labelControlClave.TabIndex = 0;
            this.labelControlClave.Text = "Clave de solicitud:";
            // 
            // textEditClave
            // 
            this.textEditClave.EditValue = "";
            this.textEditClave.Location = new System.Drawing.Point(122, 12);
            this.textEditClave.Name = "textEditClave";
            this.textEditClave.Properties.ReadOnly = true;
            this.textEditClave.Size = new System.Drawing.Size(327, 20);
            this.textEditClave.TabIndex = 1;
            // 
            // labelControlDescripcion
            // 
            this.labelControlDescripcion.Location = new System.Drawing.Point(12, 38);
            this.labelControlDescripcion.Name = "labelControlDescripcion";
            this.labelControlDescripcion.Size = new System.Drawing.Size(57, 13);
            this.labelControlDescripcion.TabIndex = 2;
            this.labelControlDescripcion.Text = "Descripción:";
            // 
            // memoEditDescripcion
            // 
            this.memoEditDescripcion.Location = new System.Drawing.Point(122, 38);
            this.memoEditDescripcion.Name = "memoEditDescripcion";
            this.memoEditDescripcion.Size = new System.Drawing.Size(327, 73);
            this.memoEditDescripcion.TabIndex = 3;
            // 
            // labelControlFecha
            // 
            this.labelControlFecha.Location = new System.Drawing.Point(12, 125);
            this.labelControlFecha.Name = "labelControlFecha";
            this.labelControlFecha.Size = new System.Drawing.Size(30, 13);
            this.labelControlFecha.TabIndex = 4;
            this.labelControlFecha.Text = "Fecha:";
            // 
            // dateEditFecha
            // 
            this.dateEditFecha.EditValue = null;
            this.dateEditFecha.Location = new System.Drawing.Point(122, 116);
            this.dateEditFecha.Name = "dateEditFecha";
            this.dateEditFecha.Properties.DisplayFormat.FormatString = "d";
            this.dateEditFecha.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditFecha.Properties.EditFormat.FormatString = "d";
            this.dateEditFecha.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditFecha.Properties.Mask.EditMask = "d";
            this.dateEditFecha.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.dateEditFecha.Size = new System.Drawing.Size(109, 20);
            this.dateEditFecha.TabIndex = 5;
            // 
            // labelControlTipo
            // 
            this.labelControlTipo.Location = new System.Drawing.Point(12, 151);
            this.labelControlTipo.Name = "labelControlTipo";
            this.labelControlTipo.Size = new System.Drawing.Size(23, 13);
            this.labelControlTipo.TabIndex = 6;
            this.labelControlTipo.Text = "Tipo:";
            // 
            // radioGroupTipo
            // 
            this.radioGroupTipo.Location = new System.Drawing.Point(122, 144);
            this.radioGroupTipo.Name = "radioGroupTipo";
            this.radioGroupTipo.Properties.Columns = 3;
            this.radioGroupTipo.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Contrato"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Orden"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Aditiva")});
            this.radioGroupTipo.Size = new System.Drawing.Size(136, 31);
            this.radioGroupTipo.TabIndex = 7;
            this.radioGroupTipo.SelectedIndexChanged += new System.EventHandler(this.radioGroupTipo_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 182);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Documento:";
            // 
            // gridLookUpEditDocumento
            // 
            this.gridLookUpEditDocumento.Location = new System.Drawing.Point(122, 179);
            this.gridLookUpEditDocumento.Name = "gridLookUpEditDocumento";
            this.gridLookUpEditDocumento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLookUpEditDocumento.Properties.NullText = "";
            this.gridLookUpEditDocumento.Properties.PopupView = this.gridLookUpEdit1View;
            this.gridLookUpEditDocumento.Size = new System.Drawing.Size(327, 20);
            this.gridLookUpEditDocumento.TabIndex = 10;
            this.gridLookUpEditDocumento.EditValueChanged += new System.EventHandler(this.gridLookUpEditDocumento_EditValueChanged);
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnClave,
            this.gridColumnDescripcion});
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsCustomization.AllowFilter = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnClave
            // 
            this.gridColumnClave.Caption = "Clave";
            this.gridColumnClave.FieldName = "Clave";
            this.gridColumnClave.Name = "gridColumnClave";
            this.gridColumnClave.Visible = true;
            this.gridColumnClave.VisibleIndex = 0;
            this.gridColumnClave.Width = 50;
            // 
            // gridColumnDescripcion
            // 
            this.gridColumnDescripcion.Caption = "Descripción";
            this.gridColumnDescripcion.FieldName = "Descripcion";
            this.gridColumnDescripcion.Name = "gridColumnDescripcion";
            this.gridColumnDescripcion.Visible = true;
            this.gridColumnDescripcion.VisibleIndex = 1;
            this.gridColumnDescripcion.Width = 100;
            // 
            // memoEditObservaciones
            // 
            this.memoEditObservaciones.Location = new System.Drawing.Point(122, 241);
            this.memoEditObservaciones.Name = "memoEditObservaciones";
            this.memoEditObservaciones.Size = new System.Drawing.Size(327, 73);
            this.memoEditObservaciones.TabIndex = 13;
            // 
            // labelControlObservaciones
            // 
            this.labelControlObservaciones.Location = new System.Drawing.Point(12, 241);
            this.labelControlObservaciones.Name = "labelControlObservaciones";
            this.labelControlObservaciones.Size = new System.Drawing.Size(77, 13);
            this.labelControlObservaciones.TabIndex = 12;
            this.labelControlObservaciones.Text = "Observaciones:";
            // 
            // checkEditGenerarFamilias
            // 
            this.checkEditGenerarFamilias.Location = new System.Drawing.Point(122, 320);
            this.checkEditGenerarFamilias.Name = "checkEditGenerarFamilias";
            this.checkEditGenerarFamilias.Properties.Caption = "Generar solicitudes de compra por familias invariantes";
            this.checkEditGenerarFamilias.Size = new System.Drawing.Size(327, 19);
            this.checkEditGenerarFamilias.TabIndex = 14;
            // 
            // simpleButtonAceptar
            // 
            this.simpleButtonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonAceptar.Location = new System.Drawing.Point(294, 357);
            this.simpleButtonAceptar.LookAndFeel.SkinName = "Blue";
            this.simpleButtonAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAceptar.Name = "simpleButtonAceptar";
            this.simpleButtonAceptar.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonAceptar.TabIndex = 15;
            this.simpleButtonAceptar.Text = "Aceptar";
            // 
            // simpleButtonCancelar
            // 
            this.simpleButtonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancelar.Location = new System.Drawing.Point(374, 357);
            this.simpleButtonCancelar.LookAndFeel.SkinName = "Blue";
            this.simpleButtonCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonCancelar.Name = "simpleButtonCancelar";
            this.simpleButtonCancelar.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancelar.TabIndex = 16;
            this.simpleButtonCancelar.Text = "Cancelar";
            // 
            // buttonEditPartida
            // 
            this.buttonEditPartida.Location = new System.Drawing.Point(122, 203);
            this.buttonEditPartida.Name = "buttonEditPartida";
            this.buttonEditPartida.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditPartida.Properties.ReadOnly = true;
            this.buttonEditPartida.Size = new System.Drawing.Size(327, 20);
            this.buttonEditPartida.TabIndex = 19;
            this.buttonEditPartida.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditPartida_ButtonClick);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 206);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 13);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "Partidas:";
            // 
            // labelControlCuentaEdc
            // 
            this.labelControlCuentaEdc.Location = new System.Drawing.Point(12, 333);
            this.labelControlCuentaEdc.Name = "labelControlCuentaEdc";
            this.labelControlCuentaEdc.Size = new System.Drawing.Size(61, 13);
            this.labelControlCuentaEdc.TabIndex = 20;
            this.labelControlCuentaEdc.Text = "Cuenta EDC:";
            // 
            // buttonEditEdc
            // 
            this.buttonEditEdc.Location = new System.Drawing.Point(122, 330);
            this.buttonEditEdc.Name = "buttonEditEdc";
            this.buttonEditEdc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEdc.Properties.ReadOnly = true;
            this.buttonEditEdc.Size = new System.Drawing.Size(327, 20);
            this.buttonEditEdc.TabIndex = 22;
            this.buttonEditEdc.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEdc_ButtonClick);
            // 
            // SolicitudDeCompraDialog
            // 
            this.AcceptButton = this.simpleButtonAceptar;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancelar;
            this.ClientSize = new System.Drawing.Size(462, 391);
            this.Controls.Add(this.simpleButtonCancelar);
            this.Controls.Add(this.simpleButtonAceptar);
            this.Controls.Add(this.buttonEditPartida);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.buttonEditEdc);
            this.Controls.Add(this.labelControlCuentaEdc);
            this.Controls.Add(this.checkEditGenerarFamilias);
            this.Controls.Add(this.memoEditObservaciones);
            this.Controls.Add(this.labelControlObservaciones);
            this.Controls.Add(this.gridLookUpEditDocumento);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.radioGroupTipo);
            this.Controls.Add(this.labelControlTipo);
            this.Controls.Add(this.dateEditFecha);
            this.Controls.Add(this.labelControlFecha);
            this.Controls.Add(this.memoEditDescripcion);
            this.Controls.Add(this.labelControlDescripcion);
            this.Controls.Add(this.textEditClave);
            this.Controls.Add(this.labelControlClave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SolicitudDeCompraDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccion del contrato";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SolicitudDeCompraDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.textEditClave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescripcion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTipo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditDocumento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerarFamilias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPartida.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEdc.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
