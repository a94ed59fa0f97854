// Stand-in for DevExpress DevExpress.XtraTreeList.Localization (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId { }
}
