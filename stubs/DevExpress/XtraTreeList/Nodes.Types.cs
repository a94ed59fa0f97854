// Stand-in for DevExpress DevExpress.XtraTreeList.Nodes (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode { }
    public class TreeListNodes { }
}
