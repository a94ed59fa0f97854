// Stand-in for DevExpress: namespaces that files of the first commit import with `using` but take no
// type from. Each holds one empty internal class so that the namespace exists.
namespace DevExpress.XtraEditors.Filtering
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.Popup
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.VisualEffects
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.ErrorButtonProvider
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Text
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Filtering
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTabbedMdi
{
    internal static class NamespaceMarker
    {
    }
}
