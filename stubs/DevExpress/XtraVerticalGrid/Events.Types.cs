// Stand-in for DevExpress DevExpress.XtraVerticalGrid.Events (not served here): the members this program calls.
using System;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class RowChangedEventArgs { }
}
