// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): names the remote method of a proxy method.
using System;

namespace CookComputing.XmlRpc
{
    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public XmlRpcMethodAttribute(string method)
        {
            Method = method;
        }

        public string Method { get; }
    }
}
