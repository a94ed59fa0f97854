using JalreRex.Commons;
using JalreRex.Commons.Classes;
using Jalrerex.Commons;
using JalreRex.Commons.Enumerations;
using ECS.CommonsByOpus.TipoBof;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Planet.AdministradorReportes.Utilidades;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;
using Opus.BusinessComponents.Interfaces;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    /// <summary>
    /// Budget options restricted to one grouping level.
    /// </summary>
    public class OpcionesReportePresupuestoAgrupadores : OpcionesReporteTipoPresupuesto
    {
        public const string OPCPRONIVELDEAGRUPAMIENTO = "NivelDeAgrupamiento";

        public OpcionesReportePresupuestoAgrupadores(OpcionesImpresionDialog dlg, bool cantidadesEnAgrupadores):base(dlg, cantidadesEnAgrupadores)
        {
            // Nivel is taken as is from the dialog. Range checks, if any, belong to the report
            // builder.
            this.Nivel = dlg.GetOptionValueInt(OpcionesReportePresupuestoAgrupadores.OPCPRONIVELDEAGRUPAMIENTO);
        }
    }
}
