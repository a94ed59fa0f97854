using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    /// <summary>
    /// Variante de sistema del detalle de una escalatoria: la escalatoria la da la vista (no un
    /// parámetro), y la agrupación y el orden son las columnas de la vista.
    /// </summary>
    public class ReporteEscalatoriaDetalleSistema : ReporteEscalatoriaDetalleBase
    {
        public List<GridColumn> ParamAgrupacion;
        public List<GridColumn> ParamOrden;
        protected Dictionary<string, string> equivalenciasAgrupaciones;

        public ReporteEscalatoriaDetalleSistema()
        {
        }

        public ReporteEscalatoriaDetalleSistema(IContainer container) : base(container)
        {
        }
    }
}
