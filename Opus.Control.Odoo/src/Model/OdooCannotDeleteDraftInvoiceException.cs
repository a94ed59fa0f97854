/*
 * Raised with the identifier of a draft invoice that Odoo could not delete, so callers can report
 * which invoice failed.
 */
using System;

namespace Opus.Control.Odoo.Model
{
    public class OdooCannotDeleteDraftInvoiceException : Exception
    {
        public OdooCannotDeleteDraftInvoiceException(string factura)
        {
            Factura = factura;
        }

        public string Factura { get; }

    }
}
