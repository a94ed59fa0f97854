/*
 * Extends the catalog report options with one extra switch read from the same print-options
 * dialog. The base constructor runs first with the dialog, and then the CostoHorario flag is read
 * from its own key.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteCatalogosConCostoHorario : OpcionesReporteCatalogos
    {
        public const string OPCCATCOSTOHORARIO = "CostoHorario";

        bool raCostoHorario;

        public bool CostoHorario { get { return raCostoHorario; } set { raCostoHorario = value; } }

        public OpcionesReporteCatalogosConCostoHorario(OpcionesImpresionDialog dlg) : base(dlg)
        {
            this.CostoHorario = dlg.GetOptionValueBoolean(OpcionesReporteCatalogosConCostoHorario.OPCCATCOSTOHORARIO);
        }
    }
}
