/*
 * Static helpers over DevExpress message boxes, each with a fixed icon and returning the button
 * pressed. Also includes a file-open prompt that returns the chosen path through an out parameter.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalreRex.Presentation.Dialogs
{
    /// <summary>
    /// Message boxes and the open-file box of the presentation commands.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Asks for a file to open; false when the user cancels.
        /// </summary>
        public static bool OpenFileDialogBox(string title, string filter, string initialDirectory, out string fileName)
        {
            // The using block disposes the dialog even if showing it throws.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = title;
                dialog.Filter = filter;
                dialog.InitialDirectory = initialDirectory;
                // Shown without an owner window.
                bool accepted = dialog.ShowDialog() == DialogResult.OK;
                // On cancel the out value is null, so callers should test the return value before
                // using the path.
                fileName = accepted ? dialog.FileName : null;
                return accepted;
            }
        }

        /// <summary>
        /// Shows only an OK button unless other buttons are passed.
        /// </summary>
        public static DialogResult ShowErrorMessage(string message, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return XtraMessageBox.Show(message, caption, buttons, MessageBoxIcon.Error);
        }

        public static DialogResult ShowInformationMessage(string message, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return XtraMessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Unlike the other two, the caller must always choose the buttons.
        /// </summary>
        public static DialogResult ShowWarningWithOptions(string message, string caption, MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(message, caption, buttons, MessageBoxIcon.Warning);
        }
    }
}
