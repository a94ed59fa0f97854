// Sends the sample control project, its works contract CTO-002 and its estimate EST-001 to Odoo through
// 008's OdooBridgeService, built from the project's Odoo configuration, and prints what Odoo holds then.
// Arguments: the control session id, the Odoo URL, database and user; the password comes from 008's
// OdooCredentialsService, which asks for it the first time and whenever the one it keeps is refused.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using CatalogoGeneral.Utils;
using JalreRex.Odoo;
using JalreRex.Windows;
using NHibernate.Linq;
using Opus.Control.Aplicacion.Services.Context;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo;
using Opus.Control.Odoo.Credentials;

public static class OdooLink
{
    /// <summary>
    /// Single-threaded apartment is needed for the Windows Forms main form created below.
    /// </summary>
    [STAThread]
    public static void Main(string[] args)
    {
        EncryptionService.Key = ConfigurationManager.AppSettings["EncryptionServiceKey"];
        EncryptionService.IV = ConfigurationManager.AppSettings["EncryptionServiceIV"];
        // The project named by the session id must be opened first, because the next statement
        // takes its data context from the current project context that this call leaves behind.
        new MainForm(Program.Container).AbrirProyecto(args[0]);
        var context = Program.Container.Resolve<ProjectContextContainer>().GetCurrentContext().ProjectDataContext;
        CProyecto proyecto;
        Contrato contrato;
        EstimacionPorPagar estimacion;
        // Each Single throws unless exactly one project, one contract CTO-002 and one estimate
        // EST-001 exist. The entities are used after the session closes, so nothing changed on
        // them below is written back to the database.
        using (var session = context.SessionProvider.OpenSession())
        {
            proyecto = session.Query<CProyecto>().Single();
            contrato = session.Query<Contrato>().Single(c => c.Clave == "CTO-002");
            estimacion = session.Query<EstimacionPorPagar>().Single(e => e.Clave == "EST-001");
        }
        // Company and currency ids are fixed at 1 and are copied into the project's Odoo
        // identifiers next.
        proyecto.ConfiguracionOdoo = new ConfiguracionOdoo { Url = args[1], Database = args[2], User = args[3], CompanyId = 1, Company = "Mi compañía", CurrencyId = 1, Currency = "MXN" };
        ConfiguracionOdoo configuracion = proyecto.ConfiguracionOdoo;
        proyecto.IdentificadoresOdoo["CompanyId"] = configuracion.CompanyId;
        proyecto.IdentificadoresOdoo["CurrencyId"] = configuracion.CurrencyId;
        // ProjectId starts at 0; the project printout later reads this same entry, after
        // AddProject has run.
        proyecto.IdentificadoresOdoo["ProjectId"] = 0;

        string password = new OdooCredentialsService(configuracion).GetPassword(configuracion.User);
        OdooBridgeService bridge;
        try
        {
            // A rejected password surfaces here as an exception from the constructor, so the
            // program reports it and stops before sending anything.
            bridge = new OdooBridgeService(context, configuracion, configuracion.User, password);
        }
        catch (Exception e)
        {
            Console.WriteLine("Odoo refuses the login: " + e.Message);
            return;
        }
        // The project goes first, then its purchase order, then the invoice, since the estimate
        // needs the contract's Odoo id copied over before AddInvoice.
        bridge.AddProject(proyecto);
        bridge.AddPurchaseOrder(proyecto, contrato);
        // The program keeps the contract's Odoo id; the estimate's own copy of the contract takes it here.
        estimacion.Contrato.IdOdoo = contrato.IdOdoo;
        bridge.AddInvoice(proyecto, estimacion);
        // Single expects the state query to return exactly one record for the order.
        var estado = bridge.GetPurchaseOrderState(proyecto, contrato.IdOdoo).Single();
        Console.WriteLine("Purchase order state: " + estado["state"] + ", total " + estado["amount_total"]);

        // A second, plain connection with the same credentials reads back what the bridge wrote.
        var odoo = new OdooService(configuracion.Url, configuracion.Database);
        odoo.Login(configuracion.User, password);
        Print(odoo, "project.project", proyecto.IdentificadoresOdoo["ProjectId"], "name", "opus_direct_cost", "opus_start_date", "opus_end_date");
        Print(odoo, "purchase.order", contrato.IdOdoo, "name", "partner_id", "opus_contract_code", "amount_untaxed", "amount_total");
        foreach (int line in odoo.Search("purchase.order.line", new List<object[]> { new object[] { "order_id", "=", contrato.IdOdoo } }))
            Print(odoo, "purchase.order.line", line, "name", "product_qty", "product_uom", "price_unit", "price_total");
        Print(odoo, "account.move", estimacion.IdOdoo, "move_type", "partner_id", "invoice_origin", "opus_estimate_code", "amount_untaxed", "amount_total");
        foreach (int line in odoo.Search("account.move.line", new List<object[]> { new object[] { "move_id", "=", estimacion.IdOdoo } }))
            Print(odoo, "account.move.line", line, "name", "quantity", "price_unit", "price_total");
    }

    static void Print(OdooService odoo, string model, int id, params string[] fields)
    {
        // Single throws unless the id matches exactly one record. Reference fields arrive as an
        // array such as [7, "Vendor"], which is joined with spaces so it prints as "partner_id 7
        // Vendor".
        var record = odoo.Read(model, new[] { id }, fields).Single();
        Console.WriteLine(model + " " + id + ": " + string.Join(", ", fields.Select(f => f + " " + (record[f] is object[] pair ? string.Join(" ", pair) : record[f]))));
    }
}
