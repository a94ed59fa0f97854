/*
 * Builds the work-schedule report options from a dialog of options, after the base constructor has
 * stored periodicity, header format, distribution, bar color and radius. Each flag or value is
 * fetched by its string key: schedule period, guides, page and period totals, row totals for
 * amounts and percentages, color mode, the start and end dates, and the period width. The color
 * mode is read before the monochrome check so that the check can swap the bar background. The
 * quantities-in-groups setting comes from a constructor argument rather than from the dialog.
 */
using JalreRex.Commons.Services.Reporting.IU;
using System;
using System.Drawing;
using Opus.Gantt.JalreRex;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    /// <summary>
    /// Reporte de Programa de Obra.
    /// </summary>
    public class OpcionesReporteProgramaObraBase : OpcionesReporteTipoPrograma
    {
        #region Constantes

        /// <summary>
        /// Opción Rango de Actividades.
        /// </summary>
        public const string OPCPRORANGODEACTIVIDADES = "RangoDeActividades";
        /// <summary>
        /// Opción Periodo del Programa.
        /// </summary>
        public const string OPCPROPERIODOPROGRAMA = "PeriodoPrograma";
        public const string OPCPRONIVELDEAGRUPAMIENTO = "NivelDeAgrupamiento";
        public const string OPCPROIMPRIMIRGUIAS = "ImprimirGuias";
        /// <summary>
        /// Opción Total Parcial.
        /// </summary>
        public const string OPCPROTOTALPARCIAL = "TotalParcial";
        /// <summary>
        /// Opción Total Acumulado.
        /// </summary>
        public const string OPCPROTOTALACUMULADO = "TotalAcumulado";
        /// <summary>
        /// Opción Monto Parcial.
        /// </summary>
        public const string OPCPROMONTOPARCIAL = "MontoParcial";
        /// <summary>
        /// Opción Monto Acumulado.
        /// </summary>
        public const string OPCPROMONTOACUMULADO = "MontoAcumulado";
        /// <summary>
        /// Opción Porcentaje sobre Total Parcial.
        /// </summary>
        public const string OPCPROPORCENTAJESOBRETOTALPARCIAL = "PorcentajeSobreTotalParcial";
        /// <summary>
        /// Opción Porcentaje sobre Total Acumulado.
        /// </summary>
        public const string OPCPROPORCENTAJESOBRETOTALACUMULADO = "PorcentajeSobreTotalAcumulado";
        /// <summary>
        /// Opción Total Cantidades.
        /// </summary>
        public const string OPCPROTOTALCANTIDADES = "TotalCantidades";
        /// <summary>
        /// Opción Total Montos.
        /// </summary>
        public const string OPCPROTOTALMONTOS = "TotalMontos";
        /// <summary>
        /// Opción Total Porcentajes.
        /// </summary>
        public const string OPCPROTOTALPORCENTAJES = "TotalPorcentajes";
        /// <summary>
        /// Opción Impresión de Color.
        /// </summary>
        public const string OPCPROIMPRESIONDECOLOR = "ImpresionDeColor";
        /// <summary>
        /// Opción Ancho del Periodo.
        /// </summary>
        public const string OPCPROANCHODEPERIODO = "AnchoDePeriodo";
        /// <summary>
        /// Keys for the date range; their rows are read as dates into FechaInicio and FechaFin.
        /// </summary>
        public const string OPCPROFECHAINICIO = "FechaInicio";
        public const string OPCPROFECHAFIN = "FechaFin";
        #endregion
        /// <summary>
        /// Backing fields of the date range. The constructor fills them from the dialog, and
        /// callers may replace them through the public setters.
        /// </summary>
        private DateTime fechaInicio;
        private DateTime fechaFin;
        public DateTime FechaInicio { get => fechaInicio; set => fechaInicio = value; }
        public DateTime FechaFin { get => fechaFin; set => fechaFin = value; }
        /// <summary>
        /// Constructor.
        /// </summary>
        public OpcionesReporteProgramaObraBase(
          OpcionesImpresionDialog dlg,
          Periodicidad periodicidad,
          FormatoEncabezados formatoEncabezados,
          TipoDeDistribucionEnGantt distribucionEnGantt, Color colorBarra, float radioBarra, bool imprimirEnAgrupadores,bool cantidadesEnAgrupador) :
            base(TipoDeReportePO.ProgramaDeObra, periodicidad, formatoEncabezados, distribucionEnGantt,
              colorBarra, radioBarra, imprimirEnAgrupadores)
        {
            this.ImprimirGuia = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROIMPRIMIRGUIAS);
            // The period option is stored as an integer and cast straight to PeriodoPrograma, so
            // the dialog's values must match the enum's.
            this.PeriodoPrograma = (PeriodoPrograma)dlg.GetOptionValueInt(OpcionesReporteProgramaObraBase.OPCPROPERIODOPROGRAMA);
            this.TotalPorHojaParcial = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROTOTALPARCIAL);
            this.TotalPorHojaAcumulado = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROTOTALACUMULADO);
            this.TotalPorPeriodoMontoParcial = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROMONTOPARCIAL);
            this.TotalPorPeriodoMontoAcumulado = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROMONTOACUMULADO);
            this.TotalPorPeriodoPorcentajeParcial = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROPORCENTAJESOBRETOTALPARCIAL);
            this.TotalPorPeriodoPorcentajeAcumulado = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROPORCENTAJESOBRETOTALACUMULADO);
            // Row totals for amounts and percentages come directly from their own dialog options,
            // not from the distribution flags. The quantity row total is not set in this
            // constructor.
            this.TotalesPorRenglonMontos = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROTOTALMONTOS);
            this.TotalesPorRenglonPorcentajes = dlg.GetOptionValueBoolean(OpcionesReporteProgramaObraBase.OPCPROTOTALPORCENTAJES);
            this.AplicarColor = (ColorEnImpresion)dlg.GetOptionValueInt(OpcionesReporteProgramaObraBase.OPCPROIMPRESIONDECOLOR);
            this.FechaInicio = dlg.GetOptionValueDateEdit(OpcionesReporteProgramaObraBase.OPCPROFECHAINICIO);
            this.FechaFin = dlg.GetOptionValueDateEdit(OpcionesReporteProgramaObraBase.OPCPROFECHAFIN);
            // A width that does not parse falls back to 100: "80" gives 80, while "abc" makes
            // TryParse fail and yields 100. Any integer that parses, even a negative one, is kept
            // as it is.
            int result = int.TryParse(dlg.GetOptionValueString(OpcionesReporteProgramaObraBase.OPCPROANCHODEPERIODO), out result) ? result : 100;
            this.AnchoPeriodo = result;
            // In monochrome printing, a non-transparent bar background becomes silver and a
            // transparent one is left as is. This must follow the AplicarColor read above, or the
            // check would see the old mode.
            if (this.AplicarColor == ColorEnImpresion.Monocromatico && this.FondoBarra != Color.Transparent)
                this.FondoBarra = Color.Silver;
            // The caller decides whether quantities print on grouping rows.
            this.CantidadesEnAgrupadores = cantidadesEnAgrupador;

        }
    }
}
