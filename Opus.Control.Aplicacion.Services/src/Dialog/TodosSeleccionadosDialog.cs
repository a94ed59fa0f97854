using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Opus.Control.Aplicacion.Services.Dialog
{
    public class TodosSeleccionadosDialog : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private RadioGroup radioGroup;
        private SimpleButton simpleButtonAceptar;
        private SimpleButton simpleButtonCancelar;

        public TodosSeleccionadosDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Indica si se eligieron todos los elementos o solo los seleccionados
        /// </summary>
        public bool Todos()
        {
            return this.radioGroup.SelectedIndex == 0;
        }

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
            this.radioGroup = new RadioGroup();
            this.simpleButtonAceptar = new SimpleButton();
            this.simpleButtonCancelar = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroup
            // 
            this.radioGroup.EditValue = true;
            this.radioGroup.Location = new Point(12, 12);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(true, "Todos"),
                new RadioGroupItem(false, "Seleccionados")});
            this.radioGroup.Size = new Size(230, 60);
            this.radioGroup.TabIndex = 0;
            // 
            // simpleButtonAceptar
            // 
            this.simpleButtonAceptar.DialogResult = DialogResult.OK;
            this.simpleButtonAceptar.Location = new Point(86, 84);
            this.simpleButtonAceptar.Name = "simpleButtonAceptar";
            this.simpleButtonAceptar.Size = new Size(75, 23);
            this.simpleButtonAceptar.TabIndex = 1;
            this.simpleButtonAceptar.Text = "Aceptar";
            // 
            // simpleButtonCancelar
            // 
            this.simpleButtonCancelar.DialogResult = DialogResult.Cancel;
            this.simpleButtonCancelar.Location = new Point(167, 84);
            this.simpleButtonCancelar.Name = "simpleButtonCancelar";
            this.simpleButtonCancelar.Size = new Size(75, 23);
            this.simpleButtonCancelar.TabIndex = 2;
            this.simpleButtonCancelar.Text = "Cancelar";
            // 
            // TodosSeleccionadosDialog
            // 
            this.AcceptButton = this.simpleButtonAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancelar;
            this.ClientSize = new Size(254, 119);
            this.Controls.Add(this.simpleButtonCancelar);
            this.Controls.Add(this.simpleButtonAceptar);
            this.Controls.Add(this.radioGroup);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TodosSeleccionadosDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
