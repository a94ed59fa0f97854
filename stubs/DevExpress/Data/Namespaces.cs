// Stand-in for DevExpress Data: namespaces that files of the first commit import with `using` but
// take no type from. Each holds one empty internal class so that the namespace exists.
namespace DevExpress.Data.Linq
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Data.Linq.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Data.PivotGrid
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Data.Columns
{
    internal static class NamespaceMarker
    {
    }
}
