// Stand-in for DevExpress XtraLayout: BaseLayoutItem, a cell of a LayoutControl (a control item, a group or empty space).
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private LayoutVisibility visibility = LayoutVisibility.Always;

        public string Name { get; set; }

        public string Text { get; set; }

        public bool TextVisible { get; set; } = true;

        public string CustomizationFormText { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public Size TextSize { get; set; }

        public int TextToControlDistance { get; set; } = 5;

        public Locations TextLocation { get; set; }

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Owner?.PerformLayout(); }
        }

        internal LayoutControlGroup Parent { get; set; }

        internal LayoutControl Owner => Parent?.Owner;
    }
}
