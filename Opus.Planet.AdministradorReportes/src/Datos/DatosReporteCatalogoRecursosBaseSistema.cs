/*
 * Generic report data that adds one settable list of resource views to what DatosReporteModulo1
 * supplies, with T limited to RecursoVista or its subclasses.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursosBaseSistema<T> : DatosReporteModulo1 where T : RecursoVista
    {
        private IList<T> concepto;

        /// <summary>
        /// Backed by the field concepto, which starts null until assigned.
        /// </summary>
        public IList<T> Recurso
        {
            get
            {
                return concepto;
            }
            set
            {
                concepto = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
