// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): turns each proxy call into a methodCall posted over HTTP to the proxy's Url.
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Castle.DynamicProxy;

namespace CookComputing.XmlRpc
{
    class XmlRpcClientInterceptor : IInterceptor
    {
        string url;

        public void Intercept(IInvocation invocation)
        {
            var method = invocation.Method;
            if (method.DeclaringType == typeof(IXmlRpcProxy))
            {
                if (method.Name == "get_Url")
                    invocation.ReturnValue = url;
                else
                    url = (string)invocation.Arguments[0];
                return;
            }

            var attribute = method.GetCustomAttribute<XmlRpcMethodAttribute>();
            var request = XmlRpcSerializer.SerializeRequest(attribute?.Method ?? method.Name, invocation.Arguments);
            var result = XmlRpcSerializer.DeserializeResponse(Post(request));
            if (method.ReturnType != typeof(void))
                invocation.ReturnValue = XmlRpcSerializer.ToType(result, method.ReturnType);
        }

        XDocument Post(XDocument request)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml";
            var body = new UTF8Encoding(false).GetBytes(request.Declaration + request.ToString(SaveOptions.DisableFormatting));
            webRequest.ContentLength = body.Length;
            using (var stream = webRequest.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (var response = webRequest.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return XDocument.Load(reader);
        }
    }
}
