// Stand-in for DevExpress XtraEditors: XtraInputBox, a dialog that shows a prompt with the buttons
// of its XtraInputBoxArgs and answers with the button pressed.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraInputBox
    {
        /// <summary>
        /// This shows no editor and returns the pressed button; DevExpress returns the entered
        /// value.
        /// </summary>
        public static DialogResult Show(XtraInputBoxArgs args)
        {
            using (Form form = new Form())
            {
                form.Text = args.Caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(400, 140);
                form.Controls.Add(new Label { Text = args.Prompt, Location = new Point(12, 12), Size = new Size(376, 80) });
                for (int i = 0; i < args.Buttons.Length; i++)
                {
                    Button button = new Button { Text = args.Buttons[i].ToString(), DialogResult = args.Buttons[i], Size = new Size(80, 26) };
                    button.Location = new Point(form.ClientSize.Width - (args.Buttons.Length - i) * 88, 104);
                    form.Controls.Add(button);
                    if (i == args.DefaultButtonIndex)
                    {
                        form.AcceptButton = button;
                    }
                }
                return form.ShowDialog();
            }
        }
    }
}
