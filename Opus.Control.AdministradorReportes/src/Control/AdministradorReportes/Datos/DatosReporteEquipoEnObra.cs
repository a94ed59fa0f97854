/*
 * Report data for equipment on site: one settable list of EquipoEnObra, null until a caller
 * assigns it.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteEquipoEnObra : DatosReporteModulo2
    {
        private IList<EquipoEnObra> equipos = null;
        public IList<EquipoEnObra> Equipo
        {
            get { return this.equipos; }
            set { this.equipos = value; }
        }
    }
}
