namespace JalreRex.Commons.Services.Reporting.Custom.Servicios
{
    /// <summary>
    /// InfoLineaGuia
    /// </summary>
    public class InfoLineaGuia
    {
        /// <summary>
        /// Definido para Acceder la Celda de la línea guía
        /// </summary>
        public DevExpress.XtraReports.UI.XRTableCell Cell { get; private set; }
        /// <summary>
        /// Tipo de la línea guía
        /// </summary>
        public TipoLineaGuia TipoLineaGuia { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="tipoLineaGuia"></param>
        public InfoLineaGuia(DevExpress.XtraReports.UI.XRTableCell cell, TipoLineaGuia tipoLineaGuia)
        {
            // Only this constructor sets the cell and its guide line type, so the pair stays fixed
            // once built. The cell is held by reference, so later edits to it show through this
            // object.
            Cell = cell;
            TipoLineaGuia = tipoLineaGuia;
        }

    }

    /// <summary>
    /// Contenedor e Constantes y enumeradores para trabajar con reportes WBS
    /// </summary>
    public class ServicioReportesWBSConstantes
    {
        /// <summary>
        /// Prefijo utilizado por los formuarios de Sección
        /// </summary>
        public static string SECCIONWBSPREFIX = "SECCIONWBS";

    }
}
