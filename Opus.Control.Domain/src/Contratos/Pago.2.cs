/*
 * Records a payment by a contractor against a payable document, with status, type and an external
 * id. Clone copies the payment through clone, then clears the amount, comments, contractor,
 * document, status and type and cuts the date down to its day. GetContrato finds the contract by
 * testing the document's concrete type.
 */
using System;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Seguridad;
using JalreRex.Domain;
using JalreRex.Commons.Enums;

namespace Opus.Control.Domain.Contratos
{
    public class Pago : Entity
    {
        public virtual DateTime Fecha { get; set; }
        public virtual decimal Importe { get; set; }
        public virtual string Comentarios { get; set; }
        public virtual Contratista Contratista { get; set; }
        public virtual IPagable DocumentoPagado { get; set; }
        public virtual EstadoPago EstadoPago { get; set; }
        public virtual TipoPago TipoPago { get; set; }
        public virtual int IdOdoo { get; set; }
        public virtual bool MarcarComoEnviado { get; set; } = true;

        public Pago(){}

        public virtual Pago Clone()
        {
            var pago = clone();
            pago.InitializePago();
            return pago;
        }
        public virtual Contrato GetContrato()
        {
            // Only invoices and estimates are recognised; any other payable, or a null document,
            // yields null.
            if(DocumentoPagado is FacturaContratista)
                return ((FacturaContratista)DocumentoPagado).Contrato;
            if(DocumentoPagado is Estimacion)
                return ((Estimacion)DocumentoPagado).Contrato;
            return null;
        }

        private void InitializePago()
        {
            // Keeps the day but drops the time of day, e.g. a time of 14:30 becomes 00:00 on the
            // same day.
            Fecha = Fecha.Date;
            Importe = 0;
            Comentarios = "";
            Contratista = null;
            DocumentoPagado = null;
            // default gives the zero value of each enum.
            EstadoPago = default(EstadoPago);
            TipoPago = default(TipoPago);
        }
    }
}
