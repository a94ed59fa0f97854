// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): a response value that does not fit the method's return type.
using System;

namespace CookComputing.XmlRpc
{
    public class XmlRpcTypeMismatchException : Exception
    {
        public XmlRpcTypeMismatchException(string message)
            : base(message)
        {
        }
    }
}
