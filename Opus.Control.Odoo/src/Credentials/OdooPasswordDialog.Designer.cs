namespace Opus.Control.Odoo.Credentials
{
    partial class OdooPasswordDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OdooPasswordDialog));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.labelControlConexionOdoo = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonConexionOdoo = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditContrasenia = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlReason = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditContrasenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControlConexionOdoo
            // 
            this.labelControlConexionOdoo.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelControlConexionOdoo.Appearance.Options.UseForeColor = true;
            this.labelControlConexionOdoo.Appearance.Options.UseTextOptions = true;
            this.labelControlConexionOdoo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControlConexionOdoo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControlConexionOdoo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlConexionOdoo.Location = new System.Drawing.Point(17, 92);
            this.labelControlConexionOdoo.Name = "labelControlConexionOdoo";
            this.labelControlConexionOdoo.Size = new System.Drawing.Size(336, 56);
            this.labelControlConexionOdoo.TabIndex = 11;
            this.labelControlConexionOdoo.Text = "<Conexión éxitosa|Conexión fallida>";
            this.labelControlConexionOdoo.Visible = false;
            // 
            // simpleButtonConexionOdoo
            // 
            this.simpleButtonConexionOdoo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButtonConexionOdoo.Location = new System.Drawing.Point(359, 92);
            this.simpleButtonConexionOdoo.Name = "simpleButtonConexionOdoo";
            this.simpleButtonConexionOdoo.Size = new System.Drawing.Size(122, 23);
            this.simpleButtonConexionOdoo.TabIndex = 1;
            this.simpleButtonConexionOdoo.Text = "&Probar conexión";
            this.simpleButtonConexionOdoo.Click += new System.EventHandler(this.simpleButtonConexionOdoo_Click);
            // 
            // buttonEditContrasenia
            // 
            this.buttonEditContrasenia.Location = new System.Drawing.Point(83, 56);
            this.buttonEditContrasenia.Name = "buttonEditContrasenia";
            editorButtonImageOptions1.Image = ((System.Drawing.Image)(resources.GetObject("editorButtonImageOptions1.Image")));
            this.buttonEditContrasenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Muestra u oculta la contraseña utilizando asteriscos", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.buttonEditContrasenia.Properties.PasswordChar = '*';
            this.buttonEditContrasenia.Size = new System.Drawing.Size(398, 22);
            this.buttonEditContrasenia.TabIndex = 0;
            this.buttonEditContrasenia.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditContrasenia_ButtonClick);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(17, 59);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(60, 13);
            this.labelControl11.TabIndex = 9;
            this.labelControl11.Text = "Contraseña:";
            // 
            // labelControlReason
            // 
            this.labelControlReason.Location = new System.Drawing.Point(17, 30);
            this.labelControlReason.Name = "labelControlReason";
            this.labelControlReason.Size = new System.Drawing.Size(328, 13);
            this.labelControlReason.TabIndex = 12;
            this.labelControlReason.Text = "No se ha podido conectar a Odoo. Vuelva a ingresar las credenciales";
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Location = new System.Drawing.Point(438, 149);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 2;
            this.simpleButtonClose.Text = "&Continuar";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.buttonEditContrasenia);
            this.groupControl.Controls.Add(this.labelControl11);
            this.groupControl.Controls.Add(this.simpleButtonConexionOdoo);
            this.groupControl.Controls.Add(this.labelControlConexionOdoo);
            this.groupControl.Controls.Add(this.labelControlReason);
            this.groupControl.Location = new System.Drawing.Point(12, 12);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(501, 131);
            this.groupControl.TabIndex = 18;
            this.groupControl.Text = "Usuario: ";
            // 
            // OdooPasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 180);
            this.ControlBox = false;
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.simpleButtonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OdooPasswordDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Datos para ingresar a Odoo";
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditContrasenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.groupControl.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl labelControlConexionOdoo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConexionOdoo;
        private DevExpress.XtraEditors.ButtonEdit buttonEditContrasenia;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControlReason;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.GroupControl groupControl;
    }
}
