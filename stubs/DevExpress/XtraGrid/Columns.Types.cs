// Stand-in for DevExpress DevExpress.XtraGrid.Columns (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn { }
    public class GridColumnCollection { }
    public class GridColumnReadOnlyCollection { }
}
