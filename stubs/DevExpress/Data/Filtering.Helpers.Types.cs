// Stand-in for DevExpress DevExpress.Data.Filtering.Helpers (not served here): the members this program calls.
using System;

namespace DevExpress.Data.Filtering.Helpers
{
    public class ExpressionEvaluator { }
}
