// Stand-in for DevExpress DevExpress.XtraTreeList.Blending (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Blending
{
    public class XtraTreeListBlending { }
}
