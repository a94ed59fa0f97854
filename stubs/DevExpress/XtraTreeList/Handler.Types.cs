// Stand-in for DevExpress DevExpress.XtraTreeList.Handler (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Handler
{
    public class TreeListHandler { }
}
