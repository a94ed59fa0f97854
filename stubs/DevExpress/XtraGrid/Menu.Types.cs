// Stand-in for DevExpress DevExpress.XtraGrid.Menu (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu { }
}
