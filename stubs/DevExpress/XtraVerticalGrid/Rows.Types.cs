// Stand-in for DevExpress DevExpress.XtraVerticalGrid.Rows (not served here): the members this program calls.
using System;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class EditorRow { }
}
