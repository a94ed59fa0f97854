// Stand-in for DevExpress DevExpress.Data.Columns (not served here): the members this program calls.
using System;

namespace DevExpress.Data.Columns
{
    public class DataColumnInfo { }
}
