// Stand-in for DevExpress DevExpress.XtraTreeList.Nodes.Operations (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public class TreeListOperation { }
    public class TreeListOperationCollapseExpand { }
}
