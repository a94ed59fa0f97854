// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): a fault answered by the server.
using System;

namespace CookComputing.XmlRpc
{
    public class XmlRpcFaultException : Exception
    {
        public XmlRpcFaultException(int faultCode, string faultString)
            : base("Server returned a fault exception: [" + faultCode + "] " + faultString)
        {
            FaultCode = faultCode;
            FaultString = faultString;
        }

        public int FaultCode { get; }

        public string FaultString { get; }
    }
}
