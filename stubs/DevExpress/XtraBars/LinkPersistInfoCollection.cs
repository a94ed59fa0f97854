// Stand-in for DevExpress XtraBars: LinkPersistInfoCollection; each added entry becomes a link of its owner.
namespace DevExpress.XtraBars
{
    public class LinkPersistInfoCollection
    {
        private readonly BarItemLinkCollection links;

        public LinkPersistInfoCollection(BarItemLinkCollection links)
        {
            this.links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                links.Add(new BarItemLink(info.Item, info.BeginGroup));
            }
        }
    }
}
