// Stand-in for DevExpress XtraBars: HighlightedLinkChangedEventArgs and its handler, raised when the pointer moves onto another link.
using System;

namespace DevExpress.XtraBars
{
    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link)
        {
            Link = link;
        }

        public BarItemLink Link { get; }
    }
}
