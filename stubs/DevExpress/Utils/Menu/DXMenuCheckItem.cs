// Stand-in for DevExpress Utils.Menu: DXMenuCheckItem, a menu item with a check mark.
using System;

namespace DevExpress.Utils.Menu
{
    public class DXMenuCheckItem : DXMenuItem
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CheckedChanged;

        public override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }
    }
}
