// Stand-in for DevExpress XtraBars: PopupMenuBase, the base of the popup menus, which holds their item links.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class PopupMenuBase : Component
    {
        public PopupMenuBase()
        {
            LinksPersistInfo = new LinkPersistInfoCollection(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinkPersistInfoCollection LinksPersistInfo { get; }
    }
}
