// Stand-in for DevExpress DevExpress.XtraGrid.Rows (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Rows
{
    public class GridRow { }
}
