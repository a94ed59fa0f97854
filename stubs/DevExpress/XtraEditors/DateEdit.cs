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

        /// <summary>A date the picker cannot show (DateTime.MinValue: no date yet), kept as the value until one is picked;
        /// meanwhile the editor shows no text, as a date editor with no date does. It gives the day it shows, at midnight.</summary>
        private object unshown;

        public object EditValue
        {
            get { return unshown ?? Value.Date; }
            set
            {
                if (value is DateTime date)
                {
                    if (date < MinDate || date > MaxDate)
                    {
                        unshown = date;
                        CustomFormat = " ";
                        Format = DateTimePickerFormat.Custom;
                        return;
                    }
                    Picked();
                    Value = date;
                }
            }
        }

        public event EventHandler EditValueChanged;

        private void Picked()
        {
            unshown = null;
            Format = DateTimePickerFormat.Short;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            Picked();
            base.OnValueChanged(eventargs);
            EditValueChanged?.Invoke(this, eventargs);
        }

        /// <summary>A day picked from the calendar is the value even when it is the day the picker held unshown.</summary>
        protected override void OnCloseUp(EventArgs eventargs)
        {
            if (unshown != null)
                OnValueChanged(eventargs);
            base.OnCloseUp(eventargs);
        }
    }
}
