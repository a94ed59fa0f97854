// Stand-in for DevExpress XtraEditors: MemoExEdit, a one-line editor whose combo button drops down a multi-line editor of its text.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MemoExEdit : PopupBaseEdit
    {
        public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)PropertiesCore;

        protected override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemMemoExEdit();

        protected override Control CreatePopupControl()
        {
            TextBox memo = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = Properties.ScrollBars, Text = Text, ReadOnly = Properties.ReadOnly };
            memo.TextChanged += delegate { Text = memo.Text; };
            return memo;
        }
    }
}
