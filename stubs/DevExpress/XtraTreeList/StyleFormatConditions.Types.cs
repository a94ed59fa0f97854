// Stand-in for DevExpress DevExpress.XtraTreeList.StyleFormatConditions (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class StyleFormatCondition { }
}
