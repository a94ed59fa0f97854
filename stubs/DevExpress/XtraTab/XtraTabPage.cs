// Stand-in for DevExpress XtraTab: XtraTabPage, a page of an XtraTabControl, over TabPage.
// PageVisible has no effect here: Windows Forms cannot hide one tab header, and the page stays selectable.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public bool PageVisible { get; set; } = true;
    }
}
