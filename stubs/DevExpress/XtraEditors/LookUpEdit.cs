// Stand-in for DevExpress XtraEditors: LookUpEdit, an editor that picks one item of a data source,
// over a drop-down list ComboBox. EditValue is the picked item's ValueMember.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox, BaseEdit
    {
        private object editValue;
        private bool applying;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        public object StyleController { get; set; }

        public string ErrorText { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                ShowEditValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        /// <summary>The data source item that is picked, or null.</summary>
        public object GetSelectedDataRow()
        {
            return SelectedIndex >= 0 ? SelectedItem : null;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (applying)
            {
                return;
            }
            editValue = SelectedIndex < 0 ? null : string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
            EditValueChanged?.Invoke(this, e);
        }

        private void ApplyProperties()
        {
            applying = true;
            try
            {
                string display = Properties.DisplayMember;
                if (display.Length == 0)
                {
                    foreach (LookUpColumnInfo column in Properties.Columns)
                    {
                        if (column.Visible)
                        {
                            display = column.FieldName;
                            break;
                        }
                    }
                }
                DataSource = null;
                DisplayMember = display;
                ValueMember = Properties.ValueMember;
                DataSource = Properties.DataSource;
                Enabled = !Properties.ReadOnly;
                ShowEditValue();
            }
            finally
            {
                applying = false;
            }
        }

        private void ShowEditValue()
        {
            bool wasApplying = applying;
            applying = true;
            if (editValue == null || DataSource == null)
            {
                SelectedIndex = -1;
            }
            else if (string.IsNullOrEmpty(ValueMember))
            {
                SelectedItem = editValue;
            }
            else
            {
                SelectedValue = editValue;
            }
            applying = wasApplying;
        }
    }
}
