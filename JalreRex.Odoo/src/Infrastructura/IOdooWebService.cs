/*
 * Declares the Odoo XML-RPC calls as an interface from which the XML-RPC.NET library generates a
 * client proxy; each caller sets the proxy's Url to the endpoint that serves the method it needs.
 */
using CookComputing.XmlRpc;

namespace JalreRex.Odoo.Infrastructura
{
    public interface IOdooWebService: IXmlRpcProxy
    {
        [XmlRpcMethod("login")]
        int Login(string dbName, string userName, string password);

        [XmlRpcMethod("version")]
        object Version();

        [XmlRpcMethod("list")]
        object List();

        /// <summary>
        /// All five overloads call execute_kw and differ only in the declared types of their
        /// positional and keyword arguments, so each argument shape is serialized as typed.
        /// </summary>
        [XmlRpcMethod("execute_kw")]
        object Execute(string dbName, int userId, string password, string model, string method, object[] positionalPrams, XmlRpcStruct keywordPrams);

        [XmlRpcMethod("execute_kw")]
        object Execute(string dbName, int userId, string password, string model, string method, object[] positionalPrams, object[] keywordPrams);

        [XmlRpcMethod("execute_kw")]
        object Execute(string dbName, int userId, string password, string model, string method, int[] positionalPrams, XmlRpcStruct keywordPrams);

        [XmlRpcMethod("execute_kw")]
        object Execute(string dbName, int userId, string password, string model, string method, XmlRpcStruct keywordPrams);

        [XmlRpcMethod("execute_kw")]
        object Execute(string dbName, int userId, string password, string model, string method, string[] positionalPrams, XmlRpcStruct keywordPrams);
    }
}
