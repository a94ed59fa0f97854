/*
 * Carries the shared context for building invoice components. It holds the data context, the Odoo
 * service, the project, the company, currency and journal ids, and four payment strings. Callers
 * set each property, and nothing is validated here.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Odoo.Interfaces
{
    internal class InvoiceComponentArgs
    {
        internal ProjectDataContext Context { get; set; }

        internal OdooService Odoo { get; set; }

        internal CProyecto Project { get; set; }

        internal int CompanyId { get; set; }

        internal int CurrencyId { get; set; }

        internal int JournalId { get; set; }

        internal string AdvancePayment { get; set; }

        internal string EstimatePaymet { get; set; }

        internal string ConsumptionPayment { get; set; }

        internal string ContractPayment { get; set; }
    }
}
