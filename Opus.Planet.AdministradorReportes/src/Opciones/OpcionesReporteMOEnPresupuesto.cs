/*
 * Budget options where concept prices are fixed to ManoDeObra. The base constructor first reads
 * the shared options. The assignment that follows sets the price kind to ManoDeObra, replacing any
 * value the base set, and the ManoDeObraOpciones key is then read unchecked as TipoManoDeObra.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteMOEnPresupuesto : OpcionesReporteTipoPresupuestoBase
    {
        public const string OPCPREMANODEOBRAOPCIONES = "ManoDeObraOpciones";

        public OpcionesReporteMOEnPresupuesto(OpcionesImpresionDialog dlg, bool cantidadesEnAgrupadores)
            : base(dlg, cantidadesEnAgrupadores)
        {
            this.PrecioDeConceptos = OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.ManoDeObra;
            this.TipoManoObra = (TipoManoDeObra)dlg.GetOptionValueInt(OpcionesReporteMOEnPresupuesto.OPCPREMANODEOBRAOPCIONES);
        }
    }
}
