// Stand-in for DevExpress DevExpress.XtraTreeList.Data (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Data
{
    public class TreeListData { }
}
