/*
 * Modal prompt for a folder name. The caller sets CaptionText and MessageText, shows the form and,
 * when it returns OK, reads NewFolderName.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Pide el nombre de una carpeta nueva del explorador de reportes.
    /// </summary>
    public class FrmNewFolder : XtraForm
    {
        private readonly Label lblMessage = new Label { Left = 12, Top = 12, Width = 300 };
        private readonly TextBox txtName = new TextBox { Left = 12, Top = 36, Width = 300 };

        public FrmNewFolder()
        {
            // Both buttons close the form through their DialogResult with no check on the text, so
            // an empty name can come back with OK.
            var btnOk = new Button { Text = "Aceptar", Left = 156, Top = 68, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancelar", Left = 237, Top = 68, DialogResult = DialogResult.Cancel };
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(324, 104);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblMessage, txtName, btnOk, btnCancel });
        }

        public string CaptionText { get { return Text; } set { Text = value; } }

        public string MessageText { get { return lblMessage.Text; } set { lblMessage.Text = value; } }

        /// <summary>
        /// The name is trimmed on read: "  Ventas " gives "Ventas", and text made only of spaces
        /// gives an empty string.
        /// </summary>
        public string NewFolderName { get { return txtName.Text.Trim(); } set { txtName.Text = value; } }
    }
}
