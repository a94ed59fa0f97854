// Stand-in for DevExpress DevExpress.XtraTreeList.Menu (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu { }
}
