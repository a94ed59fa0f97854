// Stand-in for DevExpress XtraEditors: CheckedComboBoxEdit, a drop-down of check boxes whose EditValue
// is the checked values joined by ", ".
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private const string Separator = ", ";

        public CheckedComboBoxEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)PropertiesCore;

        protected override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemCheckedComboBoxEdit();

        protected override void OnEditValueChanged(EventArgs e)
        {
            string[] values = (EditValue as string ?? string.Empty).Split(new[] { Separator.Trim() }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToArray();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                item.CheckState = values.Contains(item.ToString()) ? CheckState.Checked : CheckState.Unchecked;
            }
            base.OnEditValueChanged(e);
        }

        protected override Control CreatePopupControl()
        {
            CheckedListBox list = new CheckedListBox { CheckOnClick = true };
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                list.Items.Add(item, item.CheckState == CheckState.Checked);
            }
            list.ItemCheck += (sender, e) =>
            {
                ((CheckedListBoxItem)list.Items[e.Index]).CheckState = e.NewValue;
                EditValue = string.Join(Separator, Properties.Items.Where(i => i.CheckState == CheckState.Checked));
            };
            return list;
        }
    }
}
