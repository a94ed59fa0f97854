// Stand-in for DevExpress DevExpress.Data.PivotGrid (not served here): the members this program calls.
using System;

namespace DevExpress.Data.PivotGrid
{
    public class PivotData { }
}
