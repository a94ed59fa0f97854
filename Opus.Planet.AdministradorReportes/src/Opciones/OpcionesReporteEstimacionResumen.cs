/*
 * Adds a grouping depth to the estimate options. The base constructor first reads all the estimate
 * keys from the dialog. Then NivelDeAgrupamiento is read as a plain int, with no bounds check, and
 * stored in NivelDeAgrupadores.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteEstimacionResumen : OpcionesReporteEstimacion
    {
        public const string OPCESTRESNIVELDEAGRUPADORES = "NivelDeAgrupamiento";

        int raNivelDeAgrupadores;

        public int NivelDeAgrupadores { get { return raNivelDeAgrupadores; } set { raNivelDeAgrupadores = value; } }

        public OpcionesReporteEstimacionResumen(OpcionesImpresionDialog dlg) : base(dlg)
        {
            this.NivelDeAgrupadores = dlg.GetOptionValueInt(OpcionesReporteEstimacionResumen.OPCESTRESNIVELDEAGRUPADORES);
        }
    }
}
