/*
 * Reads three budget report options from the dialog on top of those that the
 * OpcionesReporteTipoPresupuesto constructor reads first, using the same dialog and
 * cantidadesEnAgrupadores flag.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReportePresupuesto : OpcionesReporteTipoPresupuesto
    {
        public const string OPCPREIMPRIMIRDESGLOSE = "ImprimirDesglose";
        public const string OPCPREPRECIOUNITARIOCONLETRA = "PrecioUnitarioConLetra";
        public const string OPCPREIMPORTECONLETRA = "ImporteConLetra";

        public OpcionesReportePresupuesto(OpcionesImpresionDialog dlg, bool cantidadesEnAgrupadores)
            : base(dlg, cantidadesEnAgrupadores)
        {
            // The int is cast, unchecked, to the nested ImprimirDesgloseAgrupadores enum.
            this.ImprimirDesgloseDeAgrupadores = (OpcionesReporteTipoPresupuestoBase.ImprimirDesgloseAgrupadores)dlg.GetOptionValueInt(OpcionesReportePresupuesto.OPCPREIMPRIMIRDESGLOSE);
            // The PrecioUnitarioConLetra key sets PrecioConLetraEnOtroRenglon, so the key name and
            // the property name differ.
            this.PrecioConLetraEnOtroRenglon = dlg.GetOptionValueBoolean(OpcionesReportePresupuesto.OPCPREPRECIOUNITARIOCONLETRA);
            this.ImporteConLetra = dlg.GetOptionValueBoolean(OpcionesReportePresupuesto.OPCPREIMPORTECONLETRA);
        }

    }
}
