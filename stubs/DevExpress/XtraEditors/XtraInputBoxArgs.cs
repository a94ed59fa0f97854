// Stand-in for DevExpress XtraEditors: XtraInputBoxArgs, the caption, prompt and buttons of an XtraInputBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraInputBoxArgs
    {
        public string Caption { get; set; }

        public string Prompt { get; set; }

        public DialogResult[] Buttons { get; set; } = { DialogResult.OK, DialogResult.Cancel };

        public int DefaultButtonIndex { get; set; }
    }
}
