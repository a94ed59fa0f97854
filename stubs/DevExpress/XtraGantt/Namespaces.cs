// Stand-in for DevExpress XtraGantt: namespaces that files of the first commit import with `using`
// but take no type from. Each holds one empty internal class so that the namespace exists.
namespace DevExpress.XtraGantt.Chart.Item.Task
{
    internal static class NamespaceMarker
    {
    }
}
