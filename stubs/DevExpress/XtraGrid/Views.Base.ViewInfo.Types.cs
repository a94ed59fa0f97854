// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.ViewInfo (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo { }
}
