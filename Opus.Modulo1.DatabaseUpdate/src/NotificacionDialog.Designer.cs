namespace Opus.Modulo1.DatabaseUpdate
{
    partial class NotificacionDialog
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            Mensaje = new DevExpress.XtraEditors.LabelControl();
            buttonSi = new DevExpress.XtraEditors.SimpleButton();
            buttonNo = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            // 
            // Mensaje
            // 
            Mensaje.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Mensaje.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            Mensaje.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            Mensaje.Location = new System.Drawing.Point(12, 12);
            Mensaje.Name = "Mensaje";
            Mensaje.Size = new System.Drawing.Size(456, 86);
            Mensaje.TabIndex = 0;
            Mensaje.Text = "Mensaje";
            // 
            // buttonSi
            // 
            buttonSi.DialogResult = System.Windows.Forms.DialogResult.Yes;
            buttonSi.Location = new System.Drawing.Point(312, 104);
            buttonSi.Name = "buttonSi";
            buttonSi.Size = new System.Drawing.Size(75, 23);
            buttonSi.TabIndex = 1;
            buttonSi.Text = "Si";
            // 
            // buttonNo
            // 
            buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            buttonNo.Location = new System.Drawing.Point(393, 104);
            buttonNo.Name = "buttonNo";
            buttonNo.Size = new System.Drawing.Size(75, 23);
            buttonNo.TabIndex = 2;
            buttonNo.Text = "No";
            // 
            // NotificacionDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(480, 139);
            ControlBox = false;
            Controls.Add(buttonNo);
            Controls.Add(buttonSi);
            Controls.Add(Mensaje);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NotificacionDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Actualización de base de datos";
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraEditors.LabelControl Mensaje;
        private DevExpress.XtraEditors.SimpleButton buttonSi;
        private DevExpress.XtraEditors.SimpleButton buttonNo;
    }
}
