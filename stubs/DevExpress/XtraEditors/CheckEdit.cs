// Stand-in for DevExpress XtraEditors: CheckEdit, a check box editor over CheckBox.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox, BaseEdit
    {
        public CheckEdit()
        {
            Properties.Changed += delegate { Text = Properties.Caption; };
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        public object EditValue
        {
            get { return Checked; }
            // Any value but true clears the box in this stub; DevExpress matches it against
            // ValueChecked, ValueUnchecked and ValueGrayed instead.
            set { Checked = value is bool && (bool)value; }
        }

        public event EventHandler EditValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
