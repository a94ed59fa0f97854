// Stand-in for DevExpress DevExpress.XtraTreeList.Columns (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn { }
    public class TreeListColumnCollection { }
}
