using JalreRex.Commons.Services.Reporting.Custom;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// El servicio de traducción de la vista sobre el mismo reporte, con el que se buscan las
    /// tablas de sus bandas (detalle, pie de página).
    /// </summary>
    public partial class ServicioManejoDeTags<TObject>
    {
        private ServicioTraduccionVistaAReporte traduccion;

        public ServicioTraduccionVistaAReporte servicioTraduccion
        {
            get
            {
                return traduccion ?? (traduccion = new ServicioTraduccionVistaAReporte(reporte, presentation, null, null, null, ReportTarget.Preview, false));
            }
        }
    }
}
