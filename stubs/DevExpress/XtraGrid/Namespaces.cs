// Stand-in for DevExpress XtraGrid: namespaces that files of the first commit import with `using` but
// take no type from. Each holds one empty internal class so that the namespace exists.
namespace DevExpress.XtraGrid.Views.Layout
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Drawing
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Rows.ViewInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Rows
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Rows.ViewInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Grid.ViewInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Grid.Handler
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Repository
{
    internal static class NamespaceMarker
    {
    }
}
