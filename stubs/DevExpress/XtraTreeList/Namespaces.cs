// Stand-in for DevExpress XtraTreeList: namespaces that files of the first commit import with `using` but
// take no type from. Each holds one empty internal class so that the namespace exists.
namespace DevExpress.XtraTreeList.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList.Handler
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList.Commands
{
    internal static class NamespaceMarker
    {
    }
}
