// Stand-in for Rhino.Security: where the security tables go, in their own schema or with a prefix.
namespace Rhino.Security
{
    public enum SecurityTableStructure
    {
        Schema,
        Prefix
    }
}
