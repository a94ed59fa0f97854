// Stand-in for Spring.NET: the project imports Spring.Context and Spring.Context.Support but uses
// none of their members; these empty classes only make the two namespaces exist.
namespace Spring.Context
{
    static class NamespaceMarker
    {
    }
}

namespace Spring.Context.Support
{
    static class NamespaceMarker
    {
    }
}
