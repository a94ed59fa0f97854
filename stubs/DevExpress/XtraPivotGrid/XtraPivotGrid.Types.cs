// Stand-in for DevExpress DevExpress.XtraPivotGrid (not served here): the members this program calls.
using System;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridControl { }
    public class PivotCellEventArgs { }
    public class PivotCellDisplayTextEventArgs { }
    public class PivotFieldDisplayTextEventArgs { }
    public class PivotCustomDrawFieldHeaderEventArgs { }
    public class PivotCustomDrawFieldValueEventArgs { }
    public enum PivotDataProcessingEngine { }
}
