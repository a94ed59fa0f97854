// Stand-in for DevExpress DevExpress.XtraGrid.Registrator (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Registrator
{
    public class BaseInfoRegistrator { }
    public class GridInfoRegistrator { }
    public class InfoCollection { }
}
