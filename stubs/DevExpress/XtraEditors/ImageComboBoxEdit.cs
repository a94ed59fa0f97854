// Stand-in for DevExpress XtraEditors: ImageComboBoxEdit, a pick list of described values over ComboBox;
// EditValue is the picked item's Value.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBox, BaseEdit
    {
        public ImageComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Changed += delegate
            {
                Items.Clear();
                foreach (ImageComboBoxItem item in Properties.Items)
                {
                    Items.Add(item);
                }
            };
        }

        public RepositoryItemImageComboBox Properties { get; } = new RepositoryItemImageComboBox();

        public object EditValue
        {
            get { return (SelectedItem as ImageComboBoxItem)?.Value; }
            set
            {
                int index = -1;
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    if (Equals(Properties.Items[i].Value, value))
                    {
                        index = i;
                    }
                }
                SelectedIndex = index;
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
