// Stand-in for DevExpress XtraEditors: ImageComboBoxEdit, a pick list of described values, a kind of
// ComboBoxEdit; EditValue is the picked item's Value.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Its edit value, also through BaseEdit, is the value of the chosen item.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit, BaseEdit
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

        public new RepositoryItemImageComboBox Properties { get; } = new RepositoryItemImageComboBox();

        public override string EditorTypeName => "ImageComboBoxEdit";

        public new object EditValue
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
    }
}
