// Stand-in for DevExpress XtraBars: BarItemLink, one appearance of a BarItem on a bar or menu.
namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        public BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; set; }
    }
}
