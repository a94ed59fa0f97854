/*
 * Finds fiscal receivable invoices in Odoo tied to estimation records whose type-5 child document
 * has Autorizado = 5, and unwinds them: it removes their payments, deletes the fiscal invoice and
 * clears the local link. The constructor builds two SQL queries and gets an Odoo bridge from the
 * company component. If getting the bridge throws, Ejecutar does nothing. Ejecutar runs both
 * queries for the project's company and matches each invoice id to a local GeneradorEstimacion.
 * For each match it runs cancel and draft actions, deletes payments, repeats cancel and draft,
 * then deletes the invoice and saves. A null action result skips to the next record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Internal;
using Castle.MicroKernel.Registration;
using JalreRex.Data;
using NHibernate;
using NHibernate.SqlCommand;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Aplicacion.Services.ActualizacionesNecesarias
{
    public class ActualizacionEliminaPagosOdooEnProceso
    {
        #region Fields
        /// <summary>
        /// Reaches estimation records through the attachment's res_id, cast to integer and matched
        /// against IdEstimacionPadre; the WHERE on ga.Autorizado means only rows with a matching
        /// type-5 child survive the left join.
        /// </summary>
        private readonly string qryEstimaciones;
        private readonly string qryAnticipos;
        private readonly ProjectDataContext context;
        private readonly CProyecto proyecto;
        private readonly ISession session;
        private readonly IOdooBridge odoo;
        #endregion

        #region ctor
        public ActualizacionEliminaPagosOdooEnProceso(ProjectDataContext context, CProyecto unProyecto, ISession unaSesion)
        {
            this.context = context;
            proyecto = unProyecto;
            session = unaSesion;
            qryEstimaciones = $"Select r.invoice_id from ir_attachment r " +
                              $"inner join control_generadorestimacion g on g.IdEstimacionPadre = r.res_id::integer " +
                              $"left join control_generadorestimacion ga on ga.IdEstimacionPadre = g.IdEstimacionPadre and ga.TipoDocumento=5 and ga.TipoDocto in (1,3) " +
                              $"inner join control_generadorestimacionodoo go on go.IdGeneradorEstimacion = g.IdGeneradorEstimacion and go.MensajeError is null and go.IdEstimacionAnticipoOdoo is null and g.EsPagoNormal=0 " +
                              $"inner join control_proyecto p on p.IdProyecto = g.IdProyecto " +
                              $"where ga.Autorizado = 5 and r.company_id=:idAdministradora and r.res_model='control.estimacion' ";
            // Unlike the estimation query, res_id points straight at IdGeneradorEstimacion. Both
            // queries keep only Odoo link rows with no error, no anticipation id and EsPagoNormal
            // = 0.
            qryAnticipos = $"Select r.invoice_id from ir_attachment r " +
                           $"inner join control_generadorestimacion g on g.IdGeneradorEstimacion = r.res_id::integer " +
                           $"inner join control_generadorestimacionodoo go on go.IdGeneradorEstimacion = r.res_id::integer and go.MensajeError is null and go.IdEstimacionAnticipoOdoo is null and g.EsPagoNormal=0 " +
                           $"inner join control_generadorestimacion ga on ga.IdEstimacionPadre = g.IdGeneradorEstimacion and ga.TipoDocumento=5 and ga.TipoDocto in (1,3)" +
                           $"inner join control_proyecto p on p.IdProyecto = g.IdProyecto " +
                           $"where ga.Autorizado = 5 and r.company_id=:idAdministradora and r.res_model='control.generador.estimacion' ";
            // The same IdAdministradora is later bound to :idAdministradora, so both the bridge
            // and the queries are scoped to one company.
            var componenteOpus = session.Load<IComponenteOpusOdoo>(proyecto.GeneralProyecto.IdAdministradora);
            // Any exception leaves odoo null, and Ejecutar then returns at once instead of
            // failing.
            try
            {
                odoo = componenteOpus.GetOdooBridge();
            }
            catch
            {
                odoo = null;
            }
            
        }
        #endregion

        #region Methods
        public void Ejecutar()
        {
            if (odoo == null) return;
            // Both id lists are read before any change is made, so deletions in the first loop do
            // not alter what the second loop sees.
            var facturasOdooEstimaciones = GetDataSet(qryEstimaciones);
            var facturasOdooAnticipos = GetDataSet(qryAnticipos);
            foreach (var id in facturasOdooEstimaciones)
            {
                // id[0] is the attachment's invoice_id; the (int) unboxing needs the driver to
                // return it as Int32, otherwise InvalidCastException is thrown.
                var generadorEstimacion = context.GeneradorEstimacion.FirstOrDefault(x => x.IdGeneradorEstimacionOdoo == (int)id[0]);
                if(generadorEstimacion == null ||  string.IsNullOrWhiteSpace(generadorEstimacion.IdCuentaPorCobrarOdooFiscal)) continue;
                // Only the first comma-separated part is used. For example, "123,456" gives
                // account[0] = "123", which int.Parse turns into 123 and which Execute also gets
                // as its first argument. A non-numeric first part makes int.Parse throw.
                var account = generadorEstimacion.IdCuentaPorCobrarOdooFiscal.Split(',');
                var invoice = odoo.GetSearchDataObject("account.invoice", new[] { new object[] { "id", "=", (int)id[0] } },
                    new[] { "id", "state", "payment_ids" });
                // A null search result gives null?.Count = null, which is not 1, so missing
                // invoices and ambiguous matches are both skipped.
                if (invoice?.Count != 1) continue;
                if(invoice[0]["state"].ToString() != "dp") continue;
                
                // Only invoices whose payment_ids comes back as an object[] go on; any other shape
                // leaves the record untouched.
                if (invoice[0]["payment_ids"].GetType() != typeof(object[]))
                {
                    continue;
                }

                var param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                var resultOdooCanceled = odoo.Execute(account[0], "account.invoice", "action_invoice_cancel_paid", param);
                // Each null result stops work on this record only. The local field stays set, so
                // nothing is recorded as done.
                if(resultOdooCanceled == null)continue;
                param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                var resultOdooDraft = odoo.Execute(account[0], "account.invoice", "action_invoice_draft", param);
                if (resultOdooDraft == null) continue;
                if (invoice[0]["payment_ids"].GetType() == typeof(object[]))
                {
                    // Each payment id listed on the searched invoice is unboxed as int and deleted
                    // with a separate call.
                    foreach (var paymentId in (object[])invoice[0]["payment_ids"])
                    {
                        odoo.DeleteOdooData("account.payment", new[] { new object[] { "id", "=", (int)paymentId } });
                    }
                }

                // After the payments are gone, the cancel and draft actions run again before the
                // invoice itself is deleted.
                param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                var resultOdooPagado = odoo.Execute(account[0], "account.invoice", "action_invoice_cancel_paid", param);
                if (resultOdooPagado == null) continue;
                param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                resultOdooDraft = odoo.Execute(account[0], "account.invoice", "action_invoice_draft", param);
                if (resultOdooDraft == null) continue;
                // This deletes the invoice named by account[0], not the one searched by id[0].
                odoo.DeleteOdooData("account.invoice", new[] { new object[] { "id", "=", account[0] } });
                // Saving inside the loop commits each finished record on its own, so records done
                // before a later exception stay committed.
                generadorEstimacion.IdCuentaPorCobrarOdooFiscal = null;
                context.SaveChanges();
            }

            // Same steps as the estimation loop for anticipos; any change to one loop has to be
            // mirrored in the other.
            foreach (var id in facturasOdooAnticipos)
            {
                var generadorEstimacion = context.GeneradorEstimacion.FirstOrDefault(x => x.IdGeneradorEstimacionOdoo == (int)id[0]);
                if (generadorEstimacion == null || string.IsNullOrWhiteSpace(generadorEstimacion.IdCuentaPorCobrarOdooFiscal)) continue;
                var account = generadorEstimacion.IdCuentaPorCobrarOdooFiscal.Split(',');
                var invoice = odoo.GetSearchDataObject("account.invoice", new[] { new object[] { "id", "=", (int)id[0] } },
                    new[] { "id", "state", "payment_ids" });
                if (invoice?.Count != 1) continue;
                if (invoice[0]["state"].ToString() != "dp") continue;

                if (invoice[0]["payment_ids"].GetType() != typeof(object[]))
                {
                    continue;
                }

                var param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                var resultOdooCanceled = odoo.Execute(account[0], "account.invoice", "action_invoice_cancel_paid", param);
                if (resultOdooCanceled == null) continue;
                param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                var resultOdooDraft = odoo.Execute(account[0], "account.invoice", "action_invoice_draft", param);
                if (resultOdooDraft == null) continue;
                if (invoice[0]["payment_ids"].GetType() == typeof(object[]))
                {
                    foreach (var paymentId in (object[])invoice[0]["payment_ids"])
                    {
                        odoo.DeleteOdooData("account.payment", new[] { new object[] { "id", "=", (int)paymentId } });
                    }
                }

                param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                var resultOdooPagado = odoo.Execute(account[0], "account.invoice", "action_invoice_cancel_paid", param);
                if (resultOdooPagado == null) continue;
                param = new Dictionary<string, object>() { { "invoice_ids", new[] { int.Parse(account[0]) } } };
                resultOdooDraft = odoo.Execute(account[0], "account.invoice", "action_invoice_draft", param);
                if (resultOdooDraft == null) continue;
                odoo.DeleteOdooData("account.invoice", new[] { new object[] { "id", "=", account[0] } });
                generadorEstimacion.IdCuentaPorCobrarOdooFiscal = null;
                context.SaveChanges();
            }
        }
        #region Query
        /// <summary>
        /// Binds the company id and wraps each scalar row in a one-element array, which is why
        /// callers read id[0].
        /// </summary>
        private IList<object[]> GetDataSet(string query)
        {
            var m = session.CreateSQLQuery(query);
            m.SetParameter("idAdministradora", proyecto.GeneralProyecto.IdAdministradora);
            return m.List<object>().Select(x => new object[] { x }).Distinct().ToList();
        }
        /// <summary>
        /// Deletes one ir_attachment row, using the first element of the array converted with
        /// Convert.ToInt32 as its id.
        /// </summary>
        private void EliminarAdjunto(object[] adjunto)
        {
            var query = "delete from ir_attachment where id = :id";
            session.CreateSQLQuery(query).SetParameter("id", Convert.ToInt32(adjunto[0])).ExecuteUpdate();
        }
        #endregion
        #endregion
    }
}
