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
    /// Catalog options plus the hourly-cost flag.
    /// </summary>
    public class OpcionesReporteCatalogosConCostoHorario : OpcionesReporteCatalogos
    {
        public const string OPCCATCOSTOHORARIO = "CostoHorario";

        bool raCostoHorario;

        public bool CostoHorario { get { return raCostoHorario; } set { raCostoHorario = value; } }

        /// <summary>
        /// The base constructor reads the shared catalog options first, then this one is added.
        /// </summary>
        public OpcionesReporteCatalogosConCostoHorario(OpcionesImpresionDialog dlg) : base(dlg)
        {
            // False means the catalog prints without the hourly-cost detail.
            this.CostoHorario = dlg.GetOptionValueBoolean(OpcionesReporteCatalogosConCostoHorario.OPCCATCOSTOHORARIO);
        }
    }
}
