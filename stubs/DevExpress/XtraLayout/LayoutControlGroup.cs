// Stand-in for DevExpress XtraLayout: LayoutControlGroup, a layout cell holding further cells, with an optional border and caption.
namespace DevExpress.XtraLayout
{
    public class LayoutControlGroup : BaseLayoutItem
    {
        private LayoutControl owner;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
        }

        public LayoutGroupItemCollection Items { get; }

        public bool GroupBordersVisible { get; set; } = true;

        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();

        /// <summary>The LayoutControl this group is the root of, or that its parent belongs to.</summary>
        internal new LayoutControl Owner
        {
            get { return owner ?? Parent?.Owner; }
            set { owner = value; }
        }
    }
}
