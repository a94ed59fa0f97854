// Stand-in for DevExpress Utils.Menu: DXMenuItem, an item of a control's context menu.
using System;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption)
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click)
            : this(caption)
        {
            Click += click;
        }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public bool BeginGroup { get; set; }

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public object Tag { get; set; }

        public event EventHandler Click;

        /// <summary>Raises Click, as when the user picks the item.</summary>
        public virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
