// Stand-in for DevExpress XtraBars: BarSubItem, a bar item that opens a list of further links.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinkPersistInfoCollection(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinkPersistInfoCollection LinksPersistInfo { get; }

        protected override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownOpening += delegate
            {
                view.DropDownItems.Clear();
                ItemLinks.AddViews(view.DropDownItems, true);
            };
            view.DropDownItems.Add(new ToolStripSeparator());
            return view;
        }
    }
}
