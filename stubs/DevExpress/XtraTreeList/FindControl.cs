// Stand-in for DevExpress XtraTreeList: FindControl, the search panel a TreeList may show above
// its rows. The TreeList stand-in shows none; code looks for it among the tree's child controls.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public class FindControl : UserControl
    {
    }
}
