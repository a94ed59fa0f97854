// Stand-in for DevExpress XtraEditors: SpinEdit, a number editor over NumericUpDown.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : NumericUpDown, BaseEdit
    {
        public SpinEdit()
        {
            // The upper bound is fixed here; DevExpress takes it from Properties.MaxValue.
            Maximum = decimal.MaxValue;
            Properties.Changed += delegate
            {
                Minimum = Properties.MinValue;
                DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            };
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();

        public object EditValue
        {
            get { return Value; }
            set { Value = value == null ? Minimum : Convert.ToDecimal(value); }
        }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
