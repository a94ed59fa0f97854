// Stand-in for DevExpress DevExpress.XtraGrid (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid
{
    public class GridControl { }
    public enum FormatConditionEnum { }
    public class StyleFormatCondition { }
    public class GridLevelNode { }
}
