// Stand-in for DevExpress DevExpress.Data (not served here): the members this program calls.
using System;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { }
    public enum UnboundColumnType { }
    public class SelectionChangedEventArgs { }
}
