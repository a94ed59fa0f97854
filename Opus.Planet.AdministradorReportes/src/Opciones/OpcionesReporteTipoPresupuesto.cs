/*
 * Builds budget report options. The base constructor first handles the dialog and the
 * quantities-in-groups flag. This constructor then adds the concept price, tax type, overhead
 * target, whether tax is printed and where totals go, each read by a string key.
 */
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    /// <summary>
    /// Reporte de Presupuesto.
    /// </summary>
    public class OpcionesReporteTipoPresupuesto : OpcionesReporteTipoPresupuestoBase
    {
        #region Constantes

        /// <summary>
        /// Opción Precio de Conceptos.
        /// </summary>
        public const string OPCPREPRECIODECONCEPTOS = "PrecioDeConceptos";
        /// <summary>
        /// Opción Impuesto.
        /// </summary>
        public const string OPCPREIMPUESTO = "Impuesto";
        /// <summary>
        /// Opción Aplicar Sobrecostos A.
        /// </summary>
        public const string OPCPREAPLICARSOBRECOSTOA = "AplicarSobrecostosA";
        /// <summary>
        /// Opción Imprimir Impuesto.
        /// </summary>
        public const string OPCPREIMPRIMIRIMPUESTO = "ImprimirImpuesto";
        /// <summary>
        /// Opción Posición de Totales.
        /// </summary>
        public const string OPCPREPOSICIONTOTALES = "ImprimirTotales";

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public OpcionesReporteTipoPresupuesto(OpcionesImpresionDialog dlg, bool cantidadesEnAgrupadores)
            : base(dlg, cantidadesEnAgrupadores)
        {
            // Integer options are cast straight to their enums, so the values the dialog stores
            // must match those enums.
            this.PrecioDeConceptos = (OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto)dlg.GetOptionValueInt(OpcionesReporteTipoPresupuesto.OPCPREPRECIODECONCEPTOS);
            this.ImpuestoTipo = (TipoImpuesto)dlg.GetOptionValueInt(OpcionesReporteTipoPresupuesto.OPCPREIMPUESTO);
            this.AplicarSobrecostosA = (AplicacionSobrecostosA)dlg.GetOptionValueInt(OpcionesReporteTipoPresupuesto.OPCPREAPLICARSOBRECOSTOA);
            this.ImprimirImpuesto = dlg.GetOptionValueBoolean(OpcionesReporteTipoPresupuesto.OPCPREIMPRIMIRIMPUESTO);
            // The position of totals is read from the row whose id is ImprimirTotales, the value
            // of OPCPREPOSICIONTOTALES. That row must therefore hold an integer that maps to
            // PosicionTotales.
            this.PosicionDeTotales = (PosicionTotales)dlg.GetOptionValueInt(OpcionesReporteTipoPresupuesto.OPCPREPOSICIONTOTALES);
        }
    }
}
