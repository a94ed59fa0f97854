using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using JalreRex.Odoo;
using Xunit;

namespace Tests
{
    public class OdooTests
    {
        [Fact]
        public void LoginThenSearchSendsTheSessionAndDomainToTheObjectEndpoint()
        {
            using (var server = new XmlRpcListener())
            {
                var odoo = new OdooService(server.Url, "obra");

                Assert.Equal(7, odoo.Login("admin", "secret"));
                var ids = odoo.Search("res.partner", new List<object[]> { new object[] { "id", "in", new object[] { 3, 5 } } });

                Assert.Equal(new[] { 3, 5 }, ids);
            }
        }

        [Fact]
        public void LoginWithBadPasswordThrows()
        {
            using (var server = new XmlRpcListener())
            {
                var odoo = new OdooService(server.Url, "obra");

                var error = Assert.Throws<InvalidOperationException>(() => odoo.Login("admin", "wrong"));
                Assert.Contains("admin", error.Message);
            }
        }

        /// <summary>
        /// A small XML-RPC server on a free local port: login gives uid 7 for password "secret" (false
        /// otherwise) on /xmlrpc/2/common; execute_kw "search" on /xmlrpc/2/object answers, for that
        /// uid and password, the ids the domain lists.
        /// </summary>
        sealed class XmlRpcListener : IDisposable
        {
            readonly HttpListener listener = new HttpListener();

            public XmlRpcListener()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add(Url + "/");
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public string Url { get; }

            void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    var call = XDocument.Load(context.Request.InputStream);
                    var body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><methodResponse><params><param><value>"
                        + Answer(context.Request.Url.AbsolutePath, call) + "</value></param></params></methodResponse>");
                    context.Response.ContentType = "text/xml";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }

            static string Answer(string path, XDocument call)
            {
                var method = call.Root.Element("methodName").Value;
                var args = call.Root.Element("params").Elements("param").Select(p => p.Element("value")).ToList();
                if (path == "/xmlrpc/2/common" && method == "login" && args[0].Value == "obra")
                    return args[2].Value == "secret" ? "<int>7</int>" : "<boolean>0</boolean>";
                if (path == "/xmlrpc/2/object" && method == "execute_kw" && args[1].Value == "7" && args[2].Value == "secret" && args[4].Value == "search")
                    return "<array><data>" + string.Concat(args[5].Descendants("i4").Select(i => "<value><int>" + i.Value + "</int></value>")) + "</data></array>";
                return "<string>unexpected call</string>";
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
