// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.Handler (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    public class GridHandler { }
}
