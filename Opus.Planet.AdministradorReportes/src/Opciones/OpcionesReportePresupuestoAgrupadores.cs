/*
 * Budget options with a grouping level. The base constructor reads the shared options first. Then
 * NivelDeAgrupamiento is read as an unchecked int into the inherited Nivel property.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReportePresupuestoAgrupadores : OpcionesReporteTipoPresupuesto
    {
        public const string OPCPRONIVELDEAGRUPAMIENTO = "NivelDeAgrupamiento";

        public OpcionesReportePresupuestoAgrupadores(OpcionesImpresionDialog dlg, bool cantidadesEnAgrupadores):base(dlg, cantidadesEnAgrupadores)
        {
            this.Nivel = dlg.GetOptionValueInt(OpcionesReportePresupuestoAgrupadores.OPCPRONIVELDEAGRUPAMIENTO);
        }
    }
}
