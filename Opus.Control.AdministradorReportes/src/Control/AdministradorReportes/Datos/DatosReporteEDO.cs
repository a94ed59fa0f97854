/*
 * Report data holder that adds the CuentaEDO list to DatosReporteModulo2; with no constructor,
 * that list is null until assigned.
 */
using Opus.Control.Domain;
using Opus.Control.Domain.EstructuraDeOrganizacion;
using System.Collections.Generic;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteEDO : DatosReporteModulo2
    {
        IList<CuentaEDO> edo;
        public IList<CuentaEDO> CuentaEDO
        {
            get { return edo; }
            set { edo = value; }
        }
    }
}
