/*
 * Builds the supply-schedule report options from a dialog of options, on top of the Gantt settings
 * that the base constructor stores. It first looks up the grouping-level row so that the level can
 * default when the dialog lacks that row. It then reads the period, guides, page totals, period
 * totals for quantities, amounts and percentages, the row totals, period width, color mode and
 * date range, each by its string key. The monochrome check runs after the color mode is read, and
 * the quantities-in-groups setting is taken from the constructor argument.
 */
using JalreRex.Commons.Services.Reporting.IU;
using System;
using System.Drawing;
using Opus.Gantt.JalreRex;
using Opus.Planet.AdministradorReportes.Reportes;
using DevExpress.XtraVerticalGrid.Rows;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    /// <summary>
    /// Programa de Suministros.
    /// </summary>
    public class OpcionesReporteProgramaSuministros : OpcionesReporteTipoPrograma
    {
        #region Constantes

        /// <summary>
        /// These are row ids looked up in the dialog. The percentage keys here are
        /// PorcentajeParcial and PorcentajeAcumulado, not the PorcentajeSobreTotal names used by
        /// the work schedule, so the dialog must use these exact strings.
        /// </summary>
        public const string OPCPRORANGODEINSUMOS = "RangoDeInsumos";
        public const string OPCPROPERIODOPROGRAMA = "PeriodoPrograma";
        public const string OPCPROFECHAINICIO = "FechaInicio";
        public const string OPCPROFECHAFIN = "FechaFin";
        public const string OPCPRORANGODEACTIVIDADES = "RangoDeActividades";
        public const string OPCPROIMPRIMIRGUIAS = "ImprimirGuias";
        public const string OPCPROTOTALPARCIAL = "TotalParcial";
        public const string OPCPROTOTALACUMULADO = "TotalAcumulado";
        public const string OPCPROCANTIDADPARCIAL = "CantidadParcial";
        public const string OPCPROCANTIDADACUMULADA = "CantidadAcumulada";
        public const string OPCPROMONTOPARCIAL = "MontoParcial";
        public const string OPCPROMONTOACUMULADO = "MontoAcumulado";
        public const string OPCPROPORCENTAJEPARCIAL = "PorcentajeParcial";
        public const string OPCPROPORCENTAJEACUMULADO = "PorcentajeAcumulado";
        public const string OPCPROTOTALCANTIDADES = "TotalCantidades";
        public const string OPCPROTOTALMONTOS = "TotalMontos";
        public const string OPCPROTOTALPORCENTAJES = "TotalPorcentajes";
        public const string OPCPROANCHODEPERIODO = "AnchoDePeriodo";
        public const string OPCPROIMPRESIONDECOLOR = "ImpresionDeColor";
        public const string OPCPRONIVELDEAGRUPAMIENTO = "NivelDeAgrupamiento";
        #endregion
        /// <summary>
        /// Backing fields of the date range. The constructor assigns them from the dialog's date
        /// rows, and callers may change them through the public setters.
        /// </summary>
        private DateTime fechaInicio;
        private DateTime fechaFin;
        public DateTime FechaInicio { get => fechaInicio; set => fechaInicio = value; }
        public DateTime FechaFin { get => fechaFin; set => fechaFin = value; }
        /// <summary>
        /// Constructor.
        /// </summary>
        public OpcionesReporteProgramaSuministros(
          OpcionesImpresionDialog dlg,
          Periodicidad periodicidad,
          FormatoEncabezados formatoEncabezados,
          TipoDeDistribucionEnGantt distribucionEnGantt, Color colorBarra, float radioBarra, bool imprimirEnAgrupadores,bool cantidadesEnAgrupador) :
            base(TipoDeReportePO.ProgramaDeSuministros, periodicidad, formatoEncabezados, distribucionEnGantt,
                    colorBarra, radioBarra, imprimirEnAgrupadores)
        {
            // The row is fetched first so that the grouping level is read only when the dialog
            // actually has that row.
            EditorRow rowNivel = dlg.ObtenerRowPorId(OpcionesReporteProgramaSuministros.OPCPRONIVELDEAGRUPAMIENTO);
            PeriodoPrograma = (PeriodoPrograma)dlg.GetOptionValueInt(OpcionesReporteProgramaSuministros.OPCPROPERIODOPROGRAMA);
            // With no grouping-level row the level is 1; otherwise it is whatever integer the row
            // holds.
            Nivel = (rowNivel != null)? dlg.GetOptionValueInt(OpcionesReporteProgramaSuministros.OPCPRONIVELDEAGRUPAMIENTO): 1;
            ImprimirGuia = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROIMPRIMIRGUIAS);
            TotalPorHojaParcial = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROTOTALPARCIAL);
            TotalPorHojaAcumulado = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROTOTALACUMULADO);
            TotalPorPeriodoCantidadParcial = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROCANTIDADPARCIAL);
            TotalPorPeriodoCantidadAcumulada = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROCANTIDADACUMULADA);
            TotalPorPeriodoMontoParcial = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROMONTOPARCIAL);
            TotalPorPeriodoMontoAcumulado = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROMONTOACUMULADO);
            TotalPorPeriodoPorcentajeParcial = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROPORCENTAJEPARCIAL);
            TotalPorPeriodoPorcentajeAcumulado = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROPORCENTAJEACUMULADO);
            // Unlike the work schedule, this constructor also reads the quantity row total from
            // its own option.
            TotalesPorRenglonCantidades = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROTOTALCANTIDADES);
            TotalesPorRenglonMontos = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROTOTALMONTOS);
            TotalesPorRenglonPorcentajes = dlg.GetOptionValueBoolean(OpcionesReporteProgramaSuministros.OPCPROTOTALPORCENTAJES);
            // As in the work schedule, an empty or non-numeric width falls back to 100.
            AnchoPeriodo = int.TryParse(dlg.GetOptionValueString(OpcionesReporteProgramaSuministros.OPCPROANCHODEPERIODO), out int anchoPeriodo) ? anchoPeriodo : 100;
            // The stored integer is cast straight to ColorEnImpresion, so the dialog's values must
            // match the enum's.
            AplicarColor = (ColorEnImpresion)dlg.GetOptionValueInt(OpcionesReporteProgramaSuministros.OPCPROIMPRESIONDECOLOR);
            // The date range is taken from date-edit rows into FechaInicio and FechaFin.
            FechaInicio = dlg.GetOptionValueDateEdit(OpcionesReporteProgramaSuministros.OPCPROFECHAINICIO);
            FechaFin = dlg.GetOptionValueDateEdit(OpcionesReporteProgramaSuministros.OPCPROFECHAFIN);
            // This must come after AplicarColor is set. In monochrome, a colored bar background
            // such as blue becomes Silver, while Transparent is kept.
            if (AplicarColor == ColorEnImpresion.Monocromatico && FondoBarra != System.Drawing.Color.Transparent)
                FondoBarra = System.Drawing.Color.Silver;
            // This value comes from the caller, not from the dialog.
            this.CantidadesEnAgrupadores = cantidadesEnAgrupador;
        }
    }
}
