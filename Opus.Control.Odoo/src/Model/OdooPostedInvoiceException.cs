/*
 * Exception that carries an invoice value, exposed read-only as Factura.
 */
using System;

namespace Opus.Control.Odoo.Model
{
    public class OdooPostedInvoiceException : Exception
    {
        public OdooPostedInvoiceException(string factura)
        {
            Factura = factura;
        }

        public string Factura { get; }
    }
}
