// Stand-in for DevExpress XtraGrid: the filter editor of the grid and tree stand-ins, a small
// dialog where the filter string is typed.
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    internal static class FilterPrompt
    {
        /// <summary>The filter string the user enters, or null when the dialog is cancelled.</summary>
        public static string Ask(IWin32Window owner, string current)
        {
            using (Form form = new Form { Text = "Filtro", Width = 420, Height = 110, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                TextBox text = new TextBox { Dock = DockStyle.Top, Text = current };
                Button ok = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(text);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog(owner) == DialogResult.OK ? text.Text : null;
            }
        }
    }
}
