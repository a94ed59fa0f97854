// Stand-in for DevExpress XtraTreeList: VisibleColumnsList, the visible columns of a TreeList in their order.
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Columns
{
    public class VisibleColumnsList : List<TreeListColumn>
    {
    }
}
