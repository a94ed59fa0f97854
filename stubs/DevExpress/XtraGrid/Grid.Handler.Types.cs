// Stand-in for DevExpress DevExpress.XtraGrid.Grid.Handler (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Grid.Handler
{
    public class GridHandlerX { }
}
