// Stand-in for Rhino.Security: operation names are paths such as "/Admin/Users", whose parent is "/Admin".
namespace Rhino.Security.Impl.Util
{
    public static class Strings
    {
        public static string GetParentOperationName(string operationName)
        {
            var last = operationName.LastIndexOf('/');
            return last <= 0 ? string.Empty : operationName.Substring(0, last);
        }
    }
}
