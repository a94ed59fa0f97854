// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): the proxy contract the Odoo client uses.
namespace CookComputing.XmlRpc
{
    public interface IXmlRpcProxy
    {
        string Url { get; set; }
    }
}
