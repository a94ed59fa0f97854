/*
 * Adds a Suministro list, typed by TEntity, which must derive from DetalleSuministro, to what
 * DatosReporteModulo1 supplies.
 */
using Jalrerex.Commons.Data.Atributos;
using Opus.BusinessDomain;
using Opus.BusinessDomain.ExplosionDeInsumos;
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteProgramaSuministrosBase<TEntity> : DatosReporteModulo1 where TEntity : DetalleSuministro
    {
        public IList<TEntity> Suministro { get; set; }
    }
}
