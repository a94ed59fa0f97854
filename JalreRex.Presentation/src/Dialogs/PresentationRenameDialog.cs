/*
 * Asks the user for a new presentation name in a small fixed-size dialog centred on its parent.
 * The constructor fills the box with the current name. Accept, or the Enter key, closes with OK,
 * and the caller then reads PresentationName. Cancel, or Escape, closes with Cancel without
 * validating the box, because that button has CausesValidation turned off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalreRex.Presentation.Dialogs
{
    public class PresentationRenameDialog : XtraForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit textEditNombre;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonAceptar;
        private DevExpress.XtraEditors.SimpleButton buttonCancelar;

        public PresentationRenameDialog(string currentName)
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the editor does not exist until
            // that call creates it.
            textEditNombre.Text = currentName;
        }

        public string PresentationName
        {
            // Trimming means a name made only of spaces, which passes validation, comes back as an
            // empty string. Spaces at either end of any other name are dropped.
            get { return textEditNombre.Text.Trim(); }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs when focus leaves the box, including when Accept is clicked. An empty box cancels
        /// validation, which keeps focus in the box and the window open. The check is
        /// on the untrimmed text, so spaces alone pass.
        /// </summary>
        private void TextEditNombreValidating(object sender, CancelEventArgs e)
        {
            e.Cancel = String.IsNullOrEmpty(textEditNombre.Text);
        }

        private void ButtonCancelarClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEditNombre = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNombre.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditNombre
            // 
            this.textEditNombre.Location = new System.Drawing.Point(12, 24);
            this.textEditNombre.Name = "textEditNombre";
            this.textEditNombre.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.textEditNombre.Properties.LookAndFeel.SkinName = "DevExpress Style";
            this.textEditNombre.Size = new System.Drawing.Size(464, 20);
            this.textEditNombre.TabIndex = 0;
            this.textEditNombre.Validating += new System.ComponentModel.CancelEventHandler(this.TextEditNombreValidating);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(25, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Name";
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.Appearance.BackColor = System.Drawing.Color.White;
            this.buttonAceptar.Appearance.Options.UseBackColor = true;
            this.buttonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAceptar.Location = new System.Drawing.Point(321, 60);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(81, 29);
            this.buttonAceptar.TabIndex = 2;
            this.buttonAceptar.Text = "Accept";
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.Appearance.BackColor = System.Drawing.Color.White;
            this.buttonCancelar.Appearance.Options.UseBackColor = true;
            this.buttonCancelar.CausesValidation = false;
            this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelar.Location = new System.Drawing.Point(408, 60);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(81, 29);
            this.buttonCancelar.TabIndex = 2;
            this.buttonCancelar.Text = "Cancel";
            this.buttonCancelar.Click += new System.EventHandler(this.ButtonCancelarClick);
            // 
            // PresentationRenameDialog
            // 
            this.AcceptButton = this.buttonAceptar;
            this.CancelButton = this.buttonCancelar;
            this.ClientSize = new System.Drawing.Size(501, 101);
            this.Controls.Add(this.buttonCancelar);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEditNombre);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PresentationRenameDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rename";
            ((System.ComponentModel.ISupportInitialize)(this.textEditNombre.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
