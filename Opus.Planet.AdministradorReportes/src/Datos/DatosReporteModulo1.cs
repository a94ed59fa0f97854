/*
 * Base of every report data class here, giving each one the project plus an Obra DataTable marked
 * Reportable(false).
 */
using System.Data;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Jalrerex.Commons.Data.Atributos;
    using Opus.BusinessDomain.Propuesta;

    public class DatosReporteModulo1
    {
        public ProyectoPropuesta Proyecto { get; set; }

        [Reportable(false)]
        public DataTable Obra { get; set; }
    }
}
