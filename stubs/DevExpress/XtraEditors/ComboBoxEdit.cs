// Stand-in for DevExpress XtraEditors: ComboBoxEdit, a drop-down list editor over ComboBox.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox, BaseEdit
    {
        public ComboBoxEdit()
        {
            // A registered custom editor takes its settings from the type it was registered with.
            Properties = EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName) as RepositoryItemComboBox ?? new RepositoryItemComboBox();
            Properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemComboBox Properties { get; }

        public virtual string EditorTypeName => "ComboBoxEdit";

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : Text; }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                // With DropDownList, a value not in Items is dropped in this stub, while
                // DevExpress keeps any EditValue, listed or not.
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

        public event CancelEventHandler QueryPopUp;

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
            CancelEventArgs query = new CancelEventArgs();
            QueryPopUp?.Invoke(this, query);
            Properties.RaiseQueryPopUp(this, query);
            if (query.Cancel)
            {
                BeginInvoke((Action)(() => DroppedDown = false));
            }
            base.OnDropDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (DroppedDown)
            {
                OnMouseDownClosePopup();
            }
            base.OnMouseDown(e);
        }

        protected virtual void OnMouseDownClosePopup()
        {
            DroppedDown = false;
        }

        /// <summary>
        /// closeMode is ignored in this stub; with Cancel, DevExpress closes without accepting the
        /// popup's value.
        /// </summary>
        public void DoClosePopup(PopupCloseMode closeMode)
        {
            DroppedDown = false;
        }

        protected virtual void ApplyProperties()
        {
            object value = EditValue;
            BeginUpdate();
            Items.Clear();
            foreach (object item in Properties.Items)
            {
                Items.Add(item);
            }
            EndUpdate();
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Enabled = !Properties.ReadOnly;
            if (value != null && !Equals(value, string.Empty))
            {
                EditValue = value;
            }
        }
    }
}
