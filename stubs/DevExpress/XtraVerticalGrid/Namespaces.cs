// Stand-in for DevExpress XtraVerticalGrid: namespaces that files of the first commit import with `using` but
// take no type from. Each holds one empty internal class so that the namespace exists.
namespace DevExpress.XtraVerticalGrid.Events
{
    internal static class NamespaceMarker
    {
    }
}
