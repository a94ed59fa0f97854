/*
 * Report data holder that adds the VistaTotalesCuentaEdc totals, exposed as CuentaEDC, to
 * DatosReporteModulo2; the list is null until assigned.
 */
using Opus.Control.Domain;
using Opus.Control.Domain.EstructuraDeCostos;
using System.Collections.Generic;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteEDC : DatosReporteModulo2
    {
        IList<VistaTotalesCuentaEdc> edc;
        public IList<VistaTotalesCuentaEdc> CuentaEDC
        {
            get { return edc; }
            set { edc = value; }
        }
    }
}
