/*
 * Report data for contractors and suppliers: one settable list of Contratista, null until
 * assigned, added to the inherited report data.
 */
using Opus.Control.Commons;
using System.Collections.Generic;
using Opus.Control.Domain.Contratistas;

namespace Opus.Control.AdministradorReportes.Datos
{
    
    public class DatosReporteContratistaProveedor : DatosReporteModulo2
    {
        private IList<Contratista> contratistas = null;
        public IList<Contratista> Contratista
        {
            get { return this.contratistas; }
            set { this.contratistas = value; }
        }
    }
}
