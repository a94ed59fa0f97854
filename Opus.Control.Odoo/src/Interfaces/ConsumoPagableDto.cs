/*
 * Wraps a consumption as a payable entity. The key, date and amount come from the caller rather
 * than from the consumption, and only the contract is read from the consumption.
 */
using System;

using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Consumos;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Interfaces
{
    internal class ConsumoPagableDto : EntidadPagable
    {
        public ConsumoPagableDto(
            Domain.Consumos.Consumo consumo,
            string clave, DateTime fecha, decimal monto)
        {
            Clave = clave;
            Contrato = consumo.Contrato;
            Fecha = fecha;
            Monto = monto;
        }

        public Contrato Contrato { get; }
        public DateTime Fecha { get; }
    }
}
