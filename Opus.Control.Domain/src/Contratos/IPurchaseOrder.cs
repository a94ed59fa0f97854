/*
 * Gives a read-only view of an order. It exposes Clave, Descripcion, two dates, the Contratista,
 * TipoContrato, progress Estatus, the total Monto and two lists. ComponentesAnticipo holds
 * ComponenteAnticipo items, and Componentes holds IComponente items whose EntidadPadre links back
 * to an IDesglosable.
 */
using System;
using System.Collections.Generic;
using Opus.Control.Domain.Contratistas;

namespace Opus.Control.Domain.Contratos
{
    public interface IPurchaseOrder
    {
        string Clave { get; }
        string Descripcion { get; }
        DateTime Fecha { get; }
        DateTime FechaInicio { get; }
        Contratista Contratista { get; }
        TipoContrato TipoContrato { get; }
        EstatusAvanceContrato Estatus { get; }
        decimal Monto { get; }
        IList<ComponenteAnticipo> ComponentesAnticipo { get; }
        IList<IComponente> Componentes { get; }
    }
}
