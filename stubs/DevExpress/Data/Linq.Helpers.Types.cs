// Stand-in for DevExpress DevExpress.Data.Linq.Helpers (not served here): the members this program calls.
using System;

namespace DevExpress.Data.Linq.Helpers
{
    public class LinqHelper { }
}
