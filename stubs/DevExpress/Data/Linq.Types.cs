// Stand-in for DevExpress DevExpress.Data.Linq (not served here): the members this program calls.
using System;

namespace DevExpress.Data.Linq
{
    public class LinqServerModeSource { }
}
