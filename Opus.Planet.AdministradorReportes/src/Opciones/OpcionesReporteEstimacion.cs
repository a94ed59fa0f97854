/*
 * Collects the estimate report settings from a print-options dialog into a standalone object with
 * no base class. The constructor reads seven option keys. One is an integer cast to
 * AmbitoEstimacion, and the other six are booleans for tax, amounts in words, group totals, page
 * breaks per group and per-page totals. OpcionesReporteEstimacionResumen calls this constructor
 * before reading its own key.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteEstimacion
    {
        /// <summary>
        /// Keys must match the dialog's option names exactly; IncluirConceptos feeds an
        /// AmbitoEstimacion value, not a boolean.
        /// </summary>
        public const string OPCESTINCLUIRCONCEPTOS = "IncluirConceptos";
        public const string OPCESTIMPRIMIRIMPUESTO = "ImprimirImpuesto";
        public const string OPCESTIMPORTETOTALCONLETRA = "ImporteTotalConLetra";
        public const string OPCESTTOTALIZARAGRUPADORES = "TotalizarAgrupadores";
        public const string OPCESTIMPORTEAGRUPADORCONLETRA = "ImporteAgrupadorConLetra";
        public const string OPCESTSALTARHOJA = "SaltarHojaPorAgrupador";
        public const string OPCESTTOTALIZARPORPAGINA = "TotalizarPorPagina";

        /// <summary>
        /// This field holds the enum's default value only until the constructor runs. There is no
        /// parameterless constructor, so every instance is filled from a dialog.
        /// </summary>
        AmbitoEstimacion raIncluirConceptos;
        bool raImprimirImpuesto;
        bool raImporteTotalConLetra;
        bool raTotalizarAgrupadores;
        bool raImporteAgrupadorConLetra;
        bool raSaltarHojaPorAgrupador;
        bool raTotalizarPorPagina;

        public AmbitoEstimacion IncluirConceptos { get { return raIncluirConceptos; } set { raIncluirConceptos = value; } }
        public bool ImprimirImpuesto { get { return raImprimirImpuesto; } set { raImprimirImpuesto = value; } }
        public bool ImporteTotalConLetra { get { return raImporteTotalConLetra; } set { raImporteTotalConLetra = value; } }
        public bool TotalizarAgrupadores { get { return raTotalizarAgrupadores; } set { raTotalizarAgrupadores = value; } }
        public bool ImporteAgrupadorConLetra { get { return raImporteAgrupadorConLetra; } set { raImporteAgrupadorConLetra = value; } }
        public bool SaltarHojaPorAgrupador { get { return raSaltarHojaPorAgrupador; } set { raSaltarHojaPorAgrupador = value; } }
        public bool TotalizarPorPagina { get { return raTotalizarPorPagina; } set { raTotalizarPorPagina = value; } }

        public OpcionesReporteEstimacion(OpcionesImpresionDialog dlg)
        {
            // The int-to-enum cast is unchecked, so any integer the dialog returns is kept as it
            // is.
            this.IncluirConceptos = (AmbitoEstimacion)dlg.GetOptionValueInt(OpcionesReporteEstimacion.OPCESTINCLUIRCONCEPTOS);
            this.ImprimirImpuesto = dlg.GetOptionValueBoolean(OpcionesReporteEstimacion.OPCESTIMPRIMIRIMPUESTO);
            this.ImporteTotalConLetra = dlg.GetOptionValueBoolean(OpcionesReporteEstimacion.OPCESTIMPORTETOTALCONLETRA);

            // The group flags are read independently; for example, ImporteAgrupadorConLetra can be
            // true while TotalizarAgrupadores is false.
            this.TotalizarAgrupadores = dlg.GetOptionValueBoolean(OpcionesReporteEstimacion.OPCESTTOTALIZARAGRUPADORES);
            this.ImporteAgrupadorConLetra = dlg.GetOptionValueBoolean(OpcionesReporteEstimacion.OPCESTIMPORTEAGRUPADORCONLETRA);
            this.SaltarHojaPorAgrupador = dlg.GetOptionValueBoolean(OpcionesReporteEstimacion.OPCESTSALTARHOJA);
            this.TotalizarPorPagina = dlg.GetOptionValueBoolean(OpcionesReporteEstimacion.OPCESTTOTALIZARPORPAGINA);
        }
    }
}
