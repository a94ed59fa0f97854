// Stand-in for NHibernate.Validator: the project imports NHibernate.Validator.Constraints and
// NHibernate.Validator.Specifications but uses none of their members; these empty classes only make
// the two namespaces exist.
namespace NHibernate.Validator.Constraints
{
    static class NamespaceMarker
    {
    }
}

namespace NHibernate.Validator.Specifications
{
    static class NamespaceMarker
    {
    }
}
