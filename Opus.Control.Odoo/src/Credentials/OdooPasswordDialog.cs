/*
 * Modal password prompt that OdooCredentialsService opens for one user. Initialize must run before
 * the form is shown, because it sets the user used by the test button and the group heading. The
 * test button calls back into the service's TestConnection. The service reads the trimmed text
 * through GetPassword after the form closes.
 */
using DevExpress.XtraEditors;
using Opus.Control.Domain.Proyecto;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Opus.Control.Odoo.Credentials
{
    public partial class OdooPasswordDialog : XtraForm
    {
        private string user;
        /// <summary>
        /// Service that opened this dialog; it is used only to test the typed password.
        /// </summary>
        private OdooCredentialsService parentService;
        public OdooPasswordDialog(OdooCredentialsService parentService)
        {
            InitializeComponent();
            this.parentService = parentService;
        }

        internal void Initialize(ConfiguracionOdoo configuration, string user, AddPasswordReason reason)
        {
            this.user = user;
            // For BadLogin the designer's "could not connect" text stays in place.
            if (reason == AddPasswordReason.New)
            {
                labelControlReason.Text = "Ingrese las credenciales del usuario para conectarse a Odoo.";
            }
            groupControl.Text = "Usuario: " + user;
        }
         

        /// <summary>
        /// Leading and trailing spaces are removed, so a password of only spaces comes back empty
        /// and is not saved.
        /// </summary>
        internal string GetPassword()
        {
            return buttonEditContrasenia.Text.Trim();
        }

        private void buttonEditContrasenia_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Toggles masking: '\0' shows the text plainly and '*' hides it.
            buttonEditContrasenia.Properties.PasswordChar = buttonEditContrasenia.Properties.PasswordChar == '\0' ? '*' : '\0';
        }

        private void simpleButtonConexionOdoo_Click(object sender, EventArgs e)
        {
            var cursor = Cursor.Current;
            try
            {
                Cursor = Cursors.WaitCursor;
                string result = parentService.TestConnection(user, GetPassword());
                // Any message starting with "No fue" is a failure and is shown in crimson;
                // anything else is shown in green.
                labelControlConexionOdoo.ForeColor = result.StartsWith("No fue") ? Color.Crimson : Color.Green;
                labelControlConexionOdoo.Text = result;
                labelControlConexionOdoo.Visible = true;
            }
            finally
            {
                // The previous cursor is restored in finally, even if showing the result throws.
                Cursor = cursor;
            }
        }

        private void simpleButtonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
