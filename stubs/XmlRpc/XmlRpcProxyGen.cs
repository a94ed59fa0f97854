// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): builds the client proxy of an XML-RPC interface with Castle DynamicProxy.
using Castle.DynamicProxy;

namespace CookComputing.XmlRpc
{
    public static class XmlRpcProxyGen
    {
        static readonly ProxyGenerator Generator = new ProxyGenerator();

        public static T Create<T>() where T : class
        {
            return (T)Generator.CreateInterfaceProxyWithoutTarget(typeof(T), new[] { typeof(IXmlRpcProxy) }, new XmlRpcClientInterceptor());
        }
    }
}
