// Stand-in for DevExpress DevExpress.XtraTreeList.Commands (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Commands
{
    public class TreeListCommand { }
}
