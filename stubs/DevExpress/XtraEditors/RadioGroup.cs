// Stand-in for DevExpress XtraEditors: RadioGroup, one choice of several, as radio buttons on a Panel.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : Panel, BaseEdit
    {
        private int selectedIndex = -1;
        private object pendingValue;
        private bool hasPendingValue;

        public RadioGroup()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Properties.Changed += delegate { BuildButtons(); };
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                {
                    return;
                }
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                {
                    ((RadioButton)Controls[i]).Checked = i == value;
                }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return selectedIndex >= 0 && selectedIndex < Properties.Items.Count ? Properties.Items[selectedIndex].Value : null; }
            set
            {
                // A value set before the items exist is picked once they are added.
                if (Properties.Items.Count == 0)
                {
                    // This stub raises no change event for a value held here; DevExpress raises
                    // EditValueChanged as soon as it is set.
                    pendingValue = value;
                    hasPendingValue = true;
                    return;
                }
                // A value matching no item is dropped in this stub and EditValue reads null;
                // DevExpress keeps the value with SelectedIndex -1.
                SelectedIndex = IndexOfValue(value);
            }
        }

        public event EventHandler SelectedIndexChanged;

        public event EventHandler EditValueChanged;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int count = Controls.Count;
            if (count == 0)
            {
                return;
            }
            int columns = Properties.Columns > 0 ? Properties.Columns : count;
            int rows = (count + columns - 1) / columns;
            int width = ClientSize.Width / columns;
            int height = ClientSize.Height / rows;
            for (int i = 0; i < count; i++)
            {
                Controls[i].Bounds = new Rectangle(i % columns * width + 4, i / columns * height, width - 4, height);
            }
        }

        private int IndexOfValue(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(Properties.Items[i].Value, value))
                {
                    return i;
                }
            }
            return -1;
        }

        private void BuildButtons()
        {
            if (hasPendingValue && Properties.Items.Count > 0)
            {
                hasPendingValue = false;
                selectedIndex = IndexOfValue(pendingValue);
            }
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton { Text = Properties.Items[i].Description, Checked = i == selectedIndex };
                button.CheckedChanged += delegate
                {
                    if (button.Checked)
                    {
                        SelectedIndex = index;
                    }
                };
                Controls.Add(button);
            }
            PerformLayout();
        }
    }
}
