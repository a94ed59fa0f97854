using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using JalreRex.Odoo;
using NHibernate.Linq;
using Opus.Control.Aplicacion.Services.Context;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo;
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
        /// The sample's works contract CTO-002 sent through the bridge, built from the project's Odoo configuration, to the
        /// Odoo replacement: after the project, a purchase order whose lines are the materials of the contracted wall,
        /// 200 m2 of it: 2,500 blocks at 12.00, 2 t of cement at 2,100.00 and 6 m3 of sand at 250.00, each with the 16% tax.
        /// </summary>
        [Fact]
        public void AContractSentThroughTheBridgeBecomesAPurchaseOrderWithItsMaterialsAsLines()
        {
            using (ControlDemo.Open())
            using (var odoo = new OdooServer.OdooServer(FreePort(), "obra", new Dictionary<string, string> { ["opus"] = "secreto" }))
            {
                var context = Program.Container.Resolve<ProjectContextContainer>().GetCurrentContext().ProjectDataContext;
                CProyecto proyecto;
                Contrato contrato;
                using (var session = context.SessionProvider.OpenSession())
                {
                    proyecto = session.Get<CProyecto>(1);
                    contrato = session.Query<Contrato>().Single(c => c.Clave == "CTO-002");
                }
                proyecto.ConfiguracionOdoo = new ConfiguracionOdoo { Url = odoo.Url, Database = "obra", User = "opus", CompanyId = 1, CurrencyId = 1 };
                proyecto.IdentificadoresOdoo["CompanyId"] = 1;
                proyecto.IdentificadoresOdoo["CurrencyId"] = 1;
                proyecto.IdentificadoresOdoo["ProjectId"] = 0;

                var bridge = new OdooBridgeService(context, proyecto.ConfiguracionOdoo, "opus", "secreto");
                bridge.AddProject(proyecto);
                bridge.AddPurchaseOrder(proyecto, contrato);

                var reader = new OdooService(odoo.Url, "obra");
                reader.Login("opus", "secreto");
                var lines = reader.SearchRead("purchase.order.line", new List<object[]> { new object[] { "order_id", "=", contrato.IdOdoo } }, new[] { "name", "product_qty", "price_unit", "price_total" })
                    .Select(l => l["name"] + " " + l["product_qty"] + " x " + l["price_unit"] + " = " + l["price_total"]).OrderBy(l => l);
                Assert.Equal(new[] { "Arena 6 x 250 = 1740", "Block de concreto 15x20x40 2500 x 12 = 34800", "Cemento gris 2 x 2100 = 4872" }, lines);
                var order = reader.Read("purchase.order", new[] { contrato.IdOdoo }, new[] { "state", "amount_untaxed", "opus_contract_code" }).Single();
                Assert.Equal(new object[] { "draft", 35700.0, "CTO-002" }, new[] { order["state"], order["amount_untaxed"], order["opus_contract_code"] });
            }
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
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
