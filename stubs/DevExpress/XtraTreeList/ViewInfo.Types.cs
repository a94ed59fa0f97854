// Stand-in for DevExpress DevExpress.XtraTreeList.ViewInfo (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo { }
}
