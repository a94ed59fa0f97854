/*
 * Tests OdooBridgeService against an OdooServer started on a free loopback port with database
 * "obra" and one user. Each test opens ControlDemo and takes the current project data context. It
 * loads project 1 and related records in a session, points the project's Odoo configuration at the
 * server through ApuntaAOdoo, and then builds a bridge. Building the bridge logs in, and
 * AddProject is called before any purchase order or stock picking is sent. Results are read back
 * through a separate OdooService login, using the IdOdoo the bridge leaves on the sent entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using JalreRex.Odoo;
using NHibernate.Linq;
using Opus.Control.Aplicacion.Services.Context;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Odoo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test owns its server and demo project through using blocks, so both are disposed when
    /// the test ends.
    /// </summary>
    public class OdooTests
    {
        /// <summary>
        /// The sample's works contract CTO-002 sent through the bridge, built from the project's Odoo configuration, to the
        /// Odoo replacement: after the project, a purchase order whose lines are the materials of the contracted wall,
        /// 200 m2 of it: 2,500 blocks at 12.00, 2 t of cement at 2,100.00 and 6 m3 of sand at 250.00, each with the 16% tax.
        /// A wrong password is refused first, with the fault Odoo gives a bad login.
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
                // The configuration must be set before the bridge is built, because the
                // constructor reads proyecto.ConfiguracionOdoo.
                ApuntaAOdoo(proyecto, odoo);

                // "secreta" differs from the registered "secreto", so the constructor throws and
                // carries the server's login fault text.
                var refused = Assert.Throws<InvalidOperationException>(() => new OdooBridgeService(context, proyecto.ConfiguracionOdoo, "opus", "secreta"));
                Assert.Equal("Bad login or password from user 'opus'.", refused.Message);
                var bridge = new OdooBridgeService(context, proyecto.ConfiguracionOdoo, "opus", "secreto");
                bridge.AddProject(proyecto);
                // Sending the order sets contrato.IdOdoo, which the search below filters lines by.
                bridge.AddPurchaseOrder(proyecto, contrato);

                var reader = new OdooService(odoo.Url, "obra");
                reader.Login("opus", "secreto");
                var lines = reader.SearchRead("purchase.order.line", new List<object[]> { new object[] { "order_id", "=", contrato.IdOdoo } }, new[] { "name", "product_qty", "price_unit", "price_total" })
                    .Select(l => l["name"] + " " + l["product_qty"] + " x " + l["price_unit"] + " = " + l["price_total"]).OrderBy(l => l);
                // Each total is quantity times price plus 16%: 6 x 250 = 1500 gives 1740, 2500 x
                // 12 = 30000 gives 34800, and 2 x 2100 = 4200 gives 4872. The lines are sorted by
                // text so their order is fixed.
                Assert.Equal(new[] { "Arena 6 x 250 = 1740", "Block de concreto 15x20x40 2500 x 12 = 34800", "Cemento gris 2 x 2100 = 4872" }, lines);
                var order = reader.Read("purchase.order", new[] { contrato.IdOdoo }, new[] { "state", "amount_untaxed", "opus_contract_code" }).Single();
                // The untaxed amount is 1500 + 30000 + 4200 = 35700, and a newly sent order is in
                // the draft state.
                Assert.Equal(new object[] { "draft", 35700.0, "CTO-002" }, new[] { order["state"], order["amount_untaxed"], order["opus_contract_code"] });
            }
        }

        /// <summary>
        /// A material request of a project whose Odoo identifiers lack its warehouse becomes a delivery from the stock of the
        /// project's warehouse, found by the project's name.
        /// </summary>
        [Fact]
        public void ARequestOfAProjectWithoutItsWarehouseIdLeavesFromThatWarehousesStock()
        {
            using (ControlDemo.Open())
            using (var odoo = new OdooServer.OdooServer(FreePort(), "obra", new Dictionary<string, string> { ["opus"] = "secreto" }))
            {
                var context = Program.Container.Resolve<ProjectContextContainer>().GetCurrentContext().ProjectDataContext;
                CProyecto proyecto;
                CuentaEDC cuenta;
                using (var session = context.SessionProvider.OpenSession())
                {
                    proyecto = session.Get<CProyecto>(1);
                    cuenta = session.Get<CuentaEDC>(1);
                }
                ApuntaAOdoo(proyecto, odoo);
                var bridge = new OdooBridgeService(context, proyecto.ConfiguracionOdoo, "opus", "secreto");
                bridge.AddProject(proyecto);
                // The warehouse id AddProject stored is kept here before it is removed, so the
                // expected stock location can still be read.
                int almacen = proyecto.IdentificadoresOdoo["ProjectWarehouseId"];
                // With the key gone, the bridge has to find the warehouse by the project's name.
                proyecto.IdentificadoresOdoo.Remove("ProjectWarehouseId");

                var requisicion = new Requisicion { Clave = "REQ-001", Fecha = new DateTime(2024, 2, 1), FechaEnObra = new DateTime(2024, 2, 5), TipoDeRequisicion = TipoDeRequisicion.Anticipo, CuentaEdc = cuenta };
                bridge.AddStockPicking(proyecto, requisicion);

                var reader = new OdooService(odoo.Url, "obra");
                reader.Login("opus", "secreto");
                // The picking's name is the project's name, then OUT, then the request's key.
                var picking = reader.Read("stock.picking", new[] { requisicion.IdOdoo }, new[] { "name", "location_id" }).Single();
                var stock = reader.Read("stock.warehouse", new[] { almacen }, new[] { "lot_stock_id" }).Single();
                Assert.Equal("Edificio de oficinas/OUT/REQ-001", picking["name"]);
                // location_id and lot_stock_id are pairs whose first element is the id, so only
                // the ids are compared.
                Assert.Equal(((object[])stock["lot_stock_id"])[0], ((object[])picking["location_id"])[0]);
            }
        }

        /// <summary>
        /// A material request of 2 t of cement and of 1 on a line that names no resource becomes a delivery of the cement alone.
        /// </summary>
        [Fact]
        public void ARequestLineThatNamesNoResourceIsLeftOutOfTheDelivery()
        {
            using (ControlDemo.Open())
            using (var odoo = new OdooServer.OdooServer(FreePort(), "obra", new Dictionary<string, string> { ["opus"] = "secreto" }))
            {
                var context = Program.Container.Resolve<ProjectContextContainer>().GetCurrentContext().ProjectDataContext;
                CProyecto proyecto;
                // The request is created outside the session so it stays in scope for
                // AddStockPicking after the session is closed.
                var requisicion = new Requisicion { Clave = "REQ-002", Fecha = new DateTime(2024, 2, 1), FechaEnObra = new DateTime(2024, 2, 5), TipoDeRequisicion = TipoDeRequisicion.Anticipo };
                using (var session = context.SessionProvider.OpenSession())
                {
                    proyecto = session.Get<CProyecto>(1);
                    requisicion.CuentaEdc = session.Get<CuentaEDC>(1);
                    session.Save(requisicion);
                    session.Save(new ComponenteRequisicion { EntidadPadre = requisicion, Recurso = session.Get<Recurso>(101), CantidadRequisitada = 2M });
                    // This component has no Recurso; it is the line the delivery must leave out.
                    session.Save(new ComponenteRequisicion { EntidadPadre = requisicion, CantidadRequisitada = 1M });
                    // Flush writes the request and both components before the session closes, so
                    // the bridge finds them in the database.
                    session.Flush();
                }
                ApuntaAOdoo(proyecto, odoo);
                var bridge = new OdooBridgeService(context, proyecto.ConfiguracionOdoo, "opus", "secreto");
                bridge.AddProject(proyecto);
                bridge.AddStockPicking(proyecto, requisicion);

                var reader = new OdooService(odoo.Url, "obra");
                reader.Login("opus", "secreto");
                var moves = reader.SearchRead("stock.move", new List<object[]> { new object[] { "picking_id", "=", requisicion.IdOdoo } }, new[] { "name", "product_uom_qty" })
                    .Select(m => m["name"] + " " + m["product_uom_qty"]);
                // Only the cement move exists, named as "[key] name" with its 2 units.
                Assert.Equal(new[] { "[CEM-01] Cemento gris 2" }, moves);
            }
        }

        // The project's Odoo configuration, pointed at the replacement, with the company and currency it holds.
        static void ApuntaAOdoo(CProyecto proyecto, OdooServer.OdooServer odoo)
        {
            // The URL comes from the running server, with database and user as that server
            // registers them. Company and currency 1 are repeated in the identifiers below.
            proyecto.ConfiguracionOdoo = new ConfiguracionOdoo { Url = odoo.Url, Database = "obra", User = "opus", CompanyId = 1, CurrencyId = 1 };
            proyecto.IdentificadoresOdoo["CompanyId"] = 1;
            proyecto.IdentificadoresOdoo["CurrencyId"] = 1;
            proyecto.IdentificadoresOdoo["ProjectId"] = 0;
        }

        static int FreePort()
        {
            // Binding to port 0 lets the system pick a free port. Stopping the listener releases
            // it so the OdooServer can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
