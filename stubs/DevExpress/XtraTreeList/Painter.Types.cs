// Stand-in for DevExpress DevExpress.XtraTreeList.Painter (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Painter
{
    public class TreeListPainter { }
    public class ElementPainters { }
}
