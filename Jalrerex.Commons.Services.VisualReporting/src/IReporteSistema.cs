using System.Collections.Generic;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// Reporte del sistema que se arma desde una vista (ServicioTraduccionVistaAReporte).
    /// </summary>
    public interface IReporteSistema
    {
        /// <summary>Nombres de campo de la vista y los del reporte a los que equivalen.</summary>
        Dictionary<string, string> EquivalenciasFieldName { get; }

        /// <summary>Se llama antes de traducir la vista al reporte.</summary>
        void PreprocesaReporte();
    }
}
