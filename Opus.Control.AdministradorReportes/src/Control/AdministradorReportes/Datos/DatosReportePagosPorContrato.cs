/*
 * Report data for payments grouped by contract, visible only inside its own assembly: the
 * inherited project, a contract list that starts null and a payment list that starts as an empty
 * list.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Opus.Control.Domain.Contratos;

using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    class DatosReportePagosPorContrato : DatosReporteModulo2
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReportePagosPorContrato()
        {
            pago = new List<Pago>();
        }

        private IList<Pago> pago;
        public IList<Contrato> Contrato { get; set; }
        public IList<Pago> Pago
        {
            get { return pago; }
            set { pago = value; }
        }
    }
}
