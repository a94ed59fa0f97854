// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): an XML-RPC struct, member name to value.
using System.Collections;

namespace CookComputing.XmlRpc
{
    public class XmlRpcStruct : Hashtable
    {
    }
}
