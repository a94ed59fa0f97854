/*
 * Builds the print options of the indirect-staff report from a dialog of options. The shared Gantt
 * settings go to the base constructor first. Each total flag is then read from the dialog row
 * whose id is one of the string keys declared here. Row totals are not read as separate options: a
 * single Totalizar check turns them on according to the distribution flags already stored. The
 * period width and color mode come last, and the color mode can then override the bar background.
 */
using JalreRex.Commons.Services.Reporting.IU;
using System.Drawing;
using Opus.Gantt.JalreRex;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReportePersonalIndirectos : OpcionesReporteTipoPrograma
    {
        #region Consntates
        /// <summary>
        /// Each key must match the id of a row in the dialog, because the constructor reads every
        /// value by these strings.
        /// </summary>
        public const string OPCPERINDTOTALPARCIAL = "TotalParcial";
        public const string OPCPERINDTOTALACUMULADO = "TotalAcumulado";
        public const string OPCPERINDMONTOPARCIAL = "MontoParcial";
        public const string OPCPERINDCANTIDADPARCIAL = "CantidadParcial";
        public const string OPCPERINDCANTIDADACUMULADA = "CantidadAcumulada";
        public const string OPCPERINDMONTOACUMULADO = "MontoAcumulado";
        public const string OPCPERINDPORCENTAJESOBRETOTALPARCIAL = "PorcentajeSobreTotalParcial";
        public const string OPCPERINDPORCENTAJESOBRETOTALACUMULADO = "PorcentajeSobreTotalAcumulado";
        public const string OPCPERINDTOTALIZAR = "Totalizar";
        public const string OPCPERINDANCHODEPERIODO = "AnchoDePeriodo";
        public const string OPCPERIMPRESIONDECOLOR = "ImpresionDeColor";

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public OpcionesReportePersonalIndirectos(
          OpcionesImpresionDialog dlg,
          Periodicidad periodicidad,
          FormatoEncabezados formatoEncabezados,
          TipoDeDistribucionEnGantt distribucionEnGantt, Color colorBarra, float radioBarra, bool imprimirEnAgrupadores) :
            base(TipoDeReportePO.PersonalEnIndirectos, periodicidad, formatoEncabezados, distribucionEnGantt,
                    colorBarra, radioBarra, imprimirEnAgrupadores)
        {
            this.TotalPorHojaParcial = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDTOTALPARCIAL);
            this.TotalPorHojaAcumulado = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDTOTALACUMULADO);
            this.TotalPorPeriodoCantidadParcial = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDCANTIDADPARCIAL);
            this.TotalPorPeriodoCantidadAcumulada = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDCANTIDADACUMULADA);
            this.TotalPorPeriodoMontoParcial = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDMONTOPARCIAL);
            this.TotalPorPeriodoMontoAcumulado = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDMONTOACUMULADO);
            this.TotalPorPeriodoPorcentajeParcial = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDPORCENTAJESOBRETOTALPARCIAL);
            this.TotalPorPeriodoPorcentajeAcumulado = dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDPORCENTAJESOBRETOTALACUMULADO);
            // The four per-row totals are set only when Totalizar is checked. Otherwise they keep
            // the values they hold after the base constructor.
            if (dlg.GetOptionValueBoolean(OpcionesReportePersonalIndirectos.OPCPERINDTOTALIZAR))
            {
                // Each row total follows its bit in TipoDeDistribucion. With Cantidad | Monto set,
                // quantities and amounts get totals, while persons and percentages do not.
                this.TotalesPorRenglonCantidades = (this.TipoDeDistribucion & TipoDeDistribucionEnGantt.Cantidad) != 0;
                this.TotalesPorRenglonPersonas = (this.TipoDeDistribucion & TipoDeDistribucionEnGantt.Personas) != 0;
                this.TotalesPorRenglonMontos = (this.TipoDeDistribucion & TipoDeDistribucionEnGantt.Monto) != 0;
                this.TotalesPorRenglonPorcentajes = (this.TipoDeDistribucion & TipoDeDistribucionEnGantt.Porcentaje) != 0;
            }
            this.TipoDeReportePO = TipoDeReportePO.PersonalEnIndirectos;
            // As in the work schedule, an empty or non-numeric width falls back to 100.
            this.AnchoPeriodo = int.TryParse(dlg.GetOptionValueString(OpcionesReportePersonalIndirectos.OPCPERINDANCHODEPERIODO), out int anchoPeriodo) ? anchoPeriodo : 100;
            // The stored integer is cast straight to ColorEnImpresion, so the values the dialog
            // stores must line up with the enum's values.
            this.AplicarColor = (ColorEnImpresion) dlg.GetOptionValueInt(OpcionesReportePersonalIndirectos.OPCPERIMPRESIONDECOLOR);
            // This must run after AplicarColor is read. In monochrome, a colored bar background
            // such as red becomes silver, while a transparent one stays transparent.
            if (this.AplicarColor == ColorEnImpresion.Monocromatico && this.FondoBarra != Color.Transparent)
                this.FondoBarra = Color.Silver;
        }
    }
}
