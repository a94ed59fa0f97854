/*
 * Shows a fixed-size dialog that asks whether to apply calculation optimizations that may change
 * the project total. Its buttons end the dialog with `Yes`, `No` or `Cancel`, and Escape maps to
 * `Cancel`. The title is a template whose `{0}` is filled with the database name passed to the
 * constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class ConfirmaCambiosDatabaseDialog : XtraForm
    {
        private IContainer components;
        private LabelControl labelControl1;
        private SimpleButton btnNoUsar;
        private SimpleButton btnSiUsar;
        private LabelControl lblAplicarCambios;
        private LabelControl labelControl2;
        private SimpleButton btnCancel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfirmaCambiosDatabaseDialog(string dataBaseName)
        {
            this.InitializeComponent();
            // This must follow `InitializeComponent`, which sets `Text` to the template containing
            // `{0}`. The name is passed as an argument, so braces inside it are not treated as
            // format markers.
            this.Text = string.Format(this.Text, dataBaseName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.btnNoUsar = new SimpleButton();
            this.btnSiUsar = new SimpleButton();
            this.lblAplicarCambios = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.btnCancel = new SimpleButton();
            base.SuspendLayout();
            this.labelControl1.Appearance.Font = new Font("Tahoma", 10f, FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.Location = new Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(559, 0x40);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Se realizaron optimizaciones al cálculo que pueden modificar el importe total de su proyecto. Seleccione una de las siguientes opciones para indicar la estrategia que debe seguir OPUS.";
            this.btnNoUsar.DialogResult = DialogResult.No;
            this.btnNoUsar.Location = new Point(0x10, 0x85);
            this.btnNoUsar.Name = "btnNoUsar";
            this.btnNoUsar.Size = new Size(0x80, 0x17);
            this.btnNoUsar.TabIndex = 3;
            this.btnNoUsar.Text = "No usar optimizaciones";
            this.btnSiUsar.DialogResult = DialogResult.Yes;
            this.btnSiUsar.Location = new Point(0x10, 0x5d);
            this.btnSiUsar.Name = "btnSiUsar";
            this.btnSiUsar.Size = new Size(0x80, 0x17);
            this.btnSiUsar.TabIndex = 1;
            this.btnSiUsar.Text = "Si, usar optimizaciones.";
            this.lblAplicarCambios.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblAplicarCambios.Location = new Point(0x9f, 0x85);
            this.lblAplicarCambios.Name = "lblAplicarCambios";
            this.lblAplicarCambios.Size = new Size(0x1a0, 0x1a);
            this.lblAplicarCambios.TabIndex = 4;
            this.lblAplicarCambios.Text = "No usar las optimizaciones y conservar el importe total de mi proyecto. (Útil solo en casos donde el proyecto ha sido contratado).";
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new Point(0x9f, 0x62);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x1a0, 0x1a);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Sugerido. Si, usar el cálculo optimizado aunque cambie el importe de mi proyecto. Necesitará lanzar un recálculo una vez que abra el proyecto.";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x10, 0xb0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x80, 0x17);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancelar";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x24a, 0xe4);
            base.ControlBox = false;
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.lblAplicarCambios);
            base.Controls.Add(this.btnSiUsar);
            base.Controls.Add(this.btnNoUsar);
            base.Controls.Add(this.labelControl1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "ConfirmaCambiosDatabaseDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Confirmación de cambios al proyecto {0}";
            base.ResumeLayout(false);
        }
    }
}
