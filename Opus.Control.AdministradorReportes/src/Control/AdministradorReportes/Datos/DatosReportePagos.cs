/*
 * Report data for payments: the inherited project plus a payment list, left null until the caller
 * sets it.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Contratos;

using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReportePagos : DatosReporteModulo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReportePagos()
        {
        }

        public IList<Pago> Pago { get; set; }
    }
}
