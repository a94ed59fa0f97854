// Stand-in for DevExpress XtraEditors: DateEdit, a date editor over DateTimePicker.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker, BaseEdit
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        /// <summary>A date the picker cannot show (DateTime.MinValue: no date yet), kept as the value until one is picked.</summary>
        private object unshown;

        public object EditValue
        {
            get { return unshown ?? Value; }
            set
            {
                if (value is DateTime date)
                {
                    if (date < MinDate || date > MaxDate)
                    {
                        unshown = date;
                        return;
                    }
                    unshown = null;
                    Value = date;
                }
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs eventargs)
        {
            unshown = null;
            base.OnValueChanged(eventargs);
            EditValueChanged?.Invoke(this, eventargs);
        }
    }
}
