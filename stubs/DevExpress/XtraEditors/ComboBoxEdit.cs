// Stand-in for DevExpress XtraEditors: ComboBoxEdit, a drop-down list editor over ComboBox.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox, BaseEdit
    {
        public ComboBoxEdit()
        {
            Properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemComboBox Properties => PropertiesCore;

        protected virtual RepositoryItemComboBox PropertiesCore { get; } = new RepositoryItemComboBox();

        public virtual string EditorTypeName => "ComboBoxEdit";

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : Text; }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0 || DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    SelectedIndex = index;
                }
                else
                {
                    Text = value?.ToString() ?? string.Empty;
                }
            }
        }

        public event EventHandler EditValueChanged;

        public event InvalidValueExceptionEventHandler InvalidValue;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            Properties.RaiseQueryPopUp(this, new CancelEventArgs());
            base.OnDropDown(e);
        }

        protected virtual void ApplyProperties()
        {
            object selected = SelectedItem;
            BeginUpdate();
            Items.Clear();
            foreach (object item in Properties.Items)
            {
                Items.Add(item);
            }
            EndUpdate();
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Enabled = !Properties.ReadOnly;
            if (selected != null)
            {
                SelectedIndex = Items.IndexOf(selected);
            }
        }
    }
}
