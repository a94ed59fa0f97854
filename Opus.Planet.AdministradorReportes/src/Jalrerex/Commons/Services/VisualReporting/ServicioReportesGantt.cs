/*
 * Builds a printable Gantt chart from budget rows and places it in the detail band of a report.
 * PreparaReporte is the entry point. It turns each row's predecessor links into dependency
 * records, then configures a new GanttControl: field mappings, print options, columns taken from
 * the view presentation, split-task interruptions, the chart date range and the time scale. It
 * wraps that control in a PrintableComponentContainer. During printing, custom handlers redraw
 * task bars and parent bars, and for the fifteen-day scale they also redraw the timescale headers.
 * These handlers read state fixed in the constructor: the critical row ids, the flag that enables
 * critical colouring, and the GanttChartView whose brushes and pens give the colours.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGantt;
using DevExpress.XtraGantt.Chart;
using DevExpress.XtraGantt.Options;
using DevExpress.XtraGantt.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList.Columns;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using JalreRex.Presentation;
using Opus.BusinessComponents.Services.ProgramaDeObra;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.Gantt;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.ReportesSistema;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gantt = DevExpress.XtraGantt;

namespace Jalrerex.Commons.Services.VisualReporting
{
    public class ServicioReportesGantt
    {
        private OpcionesReporteGantt opcionesReporteGantt;
        /// <summary>
        /// Oids of the rows drawn with the critical brush and pen, but only while
        /// mostrarRutaCritica is true.
        /// </summary>
        private IList<int> actividadesCriticas;
        private VinculosService vinculosService;
        private TreeControlPresentation viewPresentation;
        private ReporteGanttSistema reporte;
        /// <summary>
        /// Used only as the source of the brushes and pens for the custom-drawn bars, so the
        /// printed chart takes its colours from that view.
        /// </summary>
        private GanttChartView opusGantt;
        private bool mostrarRutaCritica;
        private string temaBarra;

        /// <summary>
        /// Column names carry a "col" prefix. EsColumnaNumerica adds the same prefix to a bound
        /// field name before it looks it up, so the field "Cantidad" matches "colCantidad". The
        /// match is exact and case-sensitive.
        /// </summary>
        private string[] columnasNumericas = {                  "colPorcentajeParticipacion",  "colCantidad",  "colCantidadProgramada",
                                                                "colRemanente",  "colCantidadUnitManoDeObraJor",  "colCantidadUnitManoDeObraHh",
                                                                "colCantidadManoDeObraJor",  "colCantidadManoDeObraHh",  "colCostoBase",  "colCostoBaseMn",
                                                                "colCostoBaseMe",  "colPrecioUnitario",  "colPrecioUnitarioMonedaNacional",  "colPrecioUnitarioMonedaExtranjera",
                                                                "colTotalCostoDirecto",  "colTotalCostoDirectoMn",  "colTotalCostoDirectoMe",  "colTotal",  "colTotalMonedaNacional",
                                                                "colTotalMonedaExtranjera",  "colTotalProgramado",  "colCostoMaterial",  "colCostoMaterialMn",  "colCostoMaterialMe",
                                                                "colCostoManoDeObra",  "colCostoManoDeObraMn",  "colCostoManoDeObraMe",  "colCostoHerramienta",  "colCostoHerramientaMn",
                                                                "colCostoHerramientaMe",  "colCostoEquipo",  "colCostoEquipoMn",  "colCostoEquipoMe",  "colCostoAuxiliares",  "colCostoAuxiliaresMn",
                                                                "colCostoAuxiliaresMe",  "colCostoMatrices",  "colCostoMatricesMn",  "colCostoMatricesMe",  "colCostoContratos",  "colCostoContratosMn",
                                                                "colCostoContratosMe",  "colCostoFletes",  "colCostoFletesMn",  "colCostoFletesMe", "colCostoMaterialExplotado", "colCostoMaterialExplotadoMn", "colCostoMaterialExplotadoMe",
                                                                "colCostoManoDeObraExplotado", "colCostoManoDeObraExplotadoMn", "colCostoManoDeObraExplotadoMe", "colCostoHerramientaExplotado", "colCostoHerramientaExplotadoMn", "colCostoHerramientaExplotadoMe",
                                                                "colCostoEquipoExplotado", "colCostoEquipoExplotadoMn", "colCostoEquipoExplotadoMe", "colCostoAuxiliarExplotado", "colCostoAuxiliarExplotadoMn", "colCostoAuxiliarExplotadoMe",
                                                                "colCostoContratoExplotado", "colCostoContratoExplotadoMn", "colCostoContratoExplotadoMe", "colCostoFleteExplotado", "colCostoFleteExplotadoMn", "colCostoFleteExplotadoMe",
                                                                "colTotalMaterial" ,"colTotalMaterialMn" ,"colTotalMaterialMe" ,"colTotalManoDeObra" ,"colTotalManoDeObraMn" ,"colTotalManoDeObraMe" ,"colTotalHerramienta" ,
                                                                "colTotalHerramientaMn" ,"colTotalHerramientaMe" ,"colTotalEquipo" ,"colTotalEquipoMn" ,"colTotalEquipoMe" ,"colTotalAuxiliares" ,"colTotalAuxiliaresMn" ,"colTotalAuxiliaresMe" ,
                                                                "colTotalMatrices" ,"colTotalMatricesMn" ,"colTotalMatricesMe" ,"colTotalContratos" ,"colTotalContratosMn" ,"colTotalContratosMe" ,"colTotalFletes" ,"colTotalFletesMn" ,"colTotalFletesMe" ,
                                                                "colTotalMaterialExplotado" ,"colTotalMaterialExplotadoMn" ,"colTotalMaterialExplotadoMe" ,"colTotalManoDeObraExplotado" ,"colTotalManoDeObraExplotadoMn" ,"colTotalManoDeObraExplotadoMe" ,
                                                                "colTotalHerramientaExplotado" ,"colTotalHerramientaExplotadoMn" ,"colTotalHerramientaExplotadoMe" ,"colTotalEquipoExplotado" ,"colTotalEquipoExplotadoMn" ,"colTotalEquipoExplotadoMe" ,
                                                                "colTotalAuxiliarExplotado" ,"colTotalAuxiliarExplotadoMn" ,"colTotalAuxiliarExplotadoMe" ,"colTotalContratoExplotado" ,"colTotalContratoExplotadoMn" ,"colTotalContratoExplotadoMe" ,
                                                                "colTotalFleteExplotado" ,"colTotalFleteExplotadoMn" ,"colTotalFleteExplotadoMe" ,
                                                                "colManoDeObraSalarioBase" ,"colTotalManoDeObraSalarioBase" ,"colManoDeObraSalarioBaseCotizacion" ,"colTotalManoDeObraSalarioBaseCotizacion" ,"colManoDeObraSalarioGravable" ,"colTotalManoDeObraSalarioGravable",
                                                                "colRendimiento", "colUEjecutoras", "colDiasCalendario", "colDiasTrabajables", "colEsfuerzo" };

        /// <summary>
        /// The values passed in are only stored here, apart from the VinculosService, which is
        /// scoped to the project session id. The command configuration must hold a non-null
        /// "barEditItemTemasBarras" entry, because calling ToString on a null value throws.
        /// </summary>
        public ServicioReportesGantt(ReporteGanttSistema reporte, GanttChartView opusGantt, string projectSessionId, TreeControlPresentation viewPresentation, OpcionesReporteGantt opcionesReportesGantt, IList<int> actividadesCriticas, bool mostrarRutaCritica)
        {
            this.opusGantt = opusGantt;
            this.opcionesReporteGantt = opcionesReportesGantt;
            this.viewPresentation = viewPresentation;
            this.actividadesCriticas = actividadesCriticas;
            vinculosService = new VinculosService(projectSessionId);
            this.reporte = reporte;
            this.mostrarRutaCritica = mostrarRutaCritica;
            temaBarra = viewPresentation.ConfiguracionComandos["barEditItemTemasBarras"].ToString();
        }

        /// <summary>
        /// The dependencies are attached before the control is configured. The scale key is read
        /// from the command configuration and must be non-null, because ToString is called on it.
        /// The finished control goes into a single container in the Detail band, so the chart
        /// prints as one component of that band.
        /// </summary>
        public void PreparaReporte(IList<RenglonDePresupuesto> renglones)
        {
            GanttControl ganttControl = new GanttControl();
            ganttControl.DependencySource = PreparaVinculos(renglones);
            object escala = viewPresentation.ConfiguracionComandos["barEditItemEscalasPeriodos"];



            PrintableComponentContainer printableComponentContainer = new PrintableComponentContainer();
            printableComponentContainer.Name = "pccContenedor";

            printableComponentContainer.PrintableComponent = ConfiguraControlGantt(renglones, ganttControl,escala.ToString( ));
            reporte.Bands[BandKind.Detail].Controls.Add(printableComponentContainer);
        }

        /// <summary>
        /// Collects the predecessor links of every row and concatenates them into one list. Rows
        /// without predecessors add nothing, and if no row has any the result is an empty list.
        /// </summary>
        private List<Dependency> PreparaVinculos(IList<RenglonDePresupuesto> renglones)
        {
            List<Dependency> dependencias = new List<Dependency>();
            foreach (RenglonDePresupuesto renglon in renglones)
            {
                List<Vinculo> vinculosPredecesores = vinculosService.ObtenerVinculosPredecesores(renglon);
                if (vinculosPredecesores.Count > 0)
                {
                    dependencias.AddRange(CargaVinculos(vinculosPredecesores));
                }
            }
            return dependencias;
        }

        /// <summary>
        /// Each link becomes one Dependency. The Oid of the start row is the predecessor and the
        /// Oid of the end row is the successor, which matches the "Oid" key mapping of the tree, so
        /// the chart can find both tasks.
        /// </summary>
        private List<Dependency> CargaVinculos(IList<Vinculo> vinculos)
        {
            List<Dependency> dependencias = new List<Dependency>();

            foreach (Vinculo vinculo in vinculos)
            {
                dependencias.Add(new Dependency
                {
                    PredecessorID = vinculo.RenglonInicio.Oid,
                    SuccessorID = vinculo.RenglonFin.Oid,
                    DependencyType = DefineTipoDeVinculo(vinculo.Tipo)
                });
            }
            return dependencias;
        }

        /// <summary>
        /// Converts the link type into the integer code that the chart reads through the
        /// "DependencyType" mapping. Any unlisted type falls back to 0, the same code as FinAFin.
        /// </summary>
        private int DefineTipoDeVinculo(TipoDeVinculo tipoDeVinculo)
        {
            switch (tipoDeVinculo)
            {
                case TipoDeVinculo.FinAFin:
                    return 0;


                case TipoDeVinculo.FinAInicio:
                    return 1;


                case TipoDeVinculo.InicioAFin:
                    return 2;


                case TipoDeVinculo.InicioAInicio:
                    return 3;


                default:
                    return 0;
            }
        }

        /// <summary>
        /// Resets the control, then applies mappings and options. It binds the rows, builds the
        /// columns and interruptions, and sets the date range and scale. It also fixes the row
        /// order and attaches the print handlers. Because everything is cleared first, an existing
        /// control can be passed in again and start from an empty state.
        /// </summary>
        public GanttControl ConfiguraControlGantt(IList<RenglonDePresupuesto> renglones, GanttControl ganttControl, string escala)
        {
            int anchoColumnas = Int32.MinValue;

            ganttControl.Columns.Clear();
            ganttControl.ClearDocument();
            ganttControl.ClearNodes();

            // A zero level width removes the per-level indentation of the tree in the printed
            // grid.
            ganttControl.TreeLevelWidth = 0;

            // The mapping overload runs before the data source is bound, so the field mappings are
            // already in place when the rows are attached.
            ConfiguraControlGantt(ganttControl);

            // The memo editor is assigned to Descripcion below, so long descriptions can span
            // several lines; this works with AutoNodeHeight, which is set in the mapping overload.
            RepositoryItemMemoEdit repo = new RepositoryItemMemoEdit();

            ganttControl.DataSource = renglones;
            CreaColumnas(ganttControl, ref anchoColumnas);
            ganttControl.SplitTaskSource = CargaInterrupciones(renglones);

            // The range comes from the custom period in the options if one is set, otherwise from
            // the programmed rows. The scale code then widens it.
            DateTime fechaInicio = DefineFechaInicio(renglones);
            DateTime fechaFin = DefineFechaFin(renglones);

            DefineEscala(ganttControl, escala, fechaInicio, fechaFin);


            // CreaColumnas adds a hidden "Indice" column, so the rows print ordered by Indice.
            // User sorting is turned off in the mapping overload.
            ganttControl.Columns["Indice"].SortOrder = SortOrder.Ascending;
            // Descripcion only exists when its presentation column is printable and visible, hence
            // the null check.
            if (ganttControl.Columns["Descripcion"] != null)
            {
                ganttControl.Columns["Descripcion"].ColumnEdit = repo;
            }

            

            ganttControl.CustomPrintTask += GanttControl_CustomPrintTask;
            // All nodes are expanded on load, so child rows are printed and not hidden under
            // collapsed parents.
            ganttControl.Load += (s, e1) => { ganttControl.ExpandAll(); };

            // Day unit with a count of 15 is set only by the "MesesQuincenas" branch of
            // DefineEscala, so this custom header drawing applies only to the fifteen-day scale.
            // Every branch of DefineEscala assigns ChartStartDate, so .Value is set here.
            if (ganttControl.OptionsMainTimeRuler.Unit == GanttTimescaleUnit.Day && ganttControl.OptionsMainTimeRuler.Count == 15)
            {
                DateTime fechaBase = ganttControl.OptionsPrint.ChartStartDate.Value.Date;
                // The first half-month is the one that holds the chart start. A start on the 10th
                // gives 1 to 15. A start on the 20th of a 31-day month gives 16 to 31.
                int ddi = fechaBase.Day <= 15 ? 1 : 16;
                int ddf = fechaBase.Day <= 15  ? 15  : DateTime.DaysInMonth(fechaBase.Year, fechaBase.Month);
                int mm = fechaBase.Month;
                int aa = fechaBase.Year;
                DateTime striplineStart = new DateTime(aa, mm, ddi).Date;
                // Adding 23.99 hours moves the end to almost the end of its last day, so the
                // separator line falls after that day and not at its start.
                DateTime striplineEnd = new DateTime(aa, mm, ddf).Date.AddHours(23.99);
                
                // The interval variables are captured by this handler and advanced on every drawn
                // column, so each column is labelled with the next half-month.
                ganttControl.CustomPrintTimescaleColumn += (s, ee) =>
                {
                    GanttTimescaleColumn column = ee.Column;

                    // When a column at or before the chart start comes up again, the captured
                    // interval has already moved on. It is rebuilt from the first half-month, so
                    // each new run through the columns starts its labels at the beginning.
                    if (ee.Column.StartDate <= fechaBase)
                    {
                        striplineStart = new DateTime(aa, mm, ddi).Date;
                        striplineEnd = new DateTime(aa, mm, ddf).Date.AddHours(23.99);
                    }

                    // Only columns whose text has at most two characters are drawn here and
                    // advance the interval. Other columns keep the default drawing.
                    if (column.Text.Length <= 2)
                    {
                        float sp = (float)(ee.GetPosition(striplineStart) - 0.5);
                        float ep = (float)(ee.GetPosition(striplineEnd) - 0.5);
                        
                        // Draws the separator at the end of the half-month. Setting Handled stops
                        // the default drawing of this column.
                        ee.Cache.DrawLine(ep,column.Bounds.Y, ep, column.Bounds.Height, Color.LightGray, 1);
                        ee.Handled = true;

                        if (ee.PrintArea == TimescaleColumnPrintArea.Header)
                        {
                            // The label is placed 15 units left of the interval's midpoint. For
                            // example, sp 100 and ep 190 give (190-100)/2 = 45, minus 15 is 30,
                            // plus 100 is 130.
                            float posicion = (ep - sp) / 2;
                            posicion = posicion - 15;
                            posicion = sp + posicion;
                            Rectangle cellsRct = new Rectangle((int)posicion, (int)(column.Bounds.Y + 6), 75, 50);
                            // The label shows the first and last day numbers of the interval, such
                            // as "16 - 31".
                            string texto = striplineStart.Day.ToString() + " - " + striplineEnd.Day.ToString();
                            ee.Cache.DrawString(texto, new Font("Arial", 7), Color.Black, cellsRct, new StringFormatInfo(new StringFormat()));
                        }
                        // A start on the 16th moves one month on and back 15 days, which lands on
                        // the 1st of the next month. A start on the 1st moves to the 16th.
                        striplineStart = striplineStart.Day != 01 ? striplineStart.AddMonths(1).AddDays(-15) : striplineStart.AddDays(15);
                        // An end on the 15th moves to the last day of the same month. An end on
                        // the last day plus 15 days lands on the 15th of the next month, for any
                        // month length. The 23.99-hour time of day is kept.
                        striplineEnd = striplineEnd.Day == 15 ? striplineEnd.AddDays(DateTime.DaysInMonth(striplineEnd.Year, striplineEnd.Month) - 15) : striplineEnd.AddDays(15);
                        
                    }
                };

            }

            ganttControl.Refresh(true);
            return ganttControl;

        }

        /// <summary>
        /// Widens the date range according to the scale key and sets the main ruler unit. Unknown
        /// keys, the fallback case, get a one-day margin on each side and a daily ruler.
        /// </summary>
        private void DefineEscala(GanttControl ganttControl, string escala, DateTime fechaInicio, DateTime fechaFin)
        {
            DateTime fi;
            DateTime temp;


            switch (escala)
            {
                case "MesesSemanas":
                    fi = fechaInicio;
                    DateTime ff = fechaFin;
                    // fi and ff keep the original dates, while the two variables are pushed out to
                    // the enclosing Sunday and Saturday.
                    DefineFechasEnEscalaSemanal(ref fechaInicio, ref fechaFin);
                    DevExpress.XtraGantt.Options.GanttControlOptionsPrint opcionesGantt = ganttControl.OptionsPrint;
                    // The Sunday is used only when it is at least two days before the original
                    // start; otherwise the start moves back two days. A Wednesday the 10th with
                    // Sunday the 7th gives the 7th, and Monday the 8th gives the 6th. Across a
                    // month boundary the day difference is negative, so the two-day rule applies.
                    opcionesGantt.ChartStartDate = fi.Day - fechaInicio.Day >= 2 ? fechaInicio : fi.AddDays(-2);
                    // If the Saturday is less than two days after the original end, the end moves
                    // two days later; otherwise the Saturday is used. The comparison uses day
                    // numbers, so it also turns negative across a month boundary.
                    ganttControl.OptionsPrint.ChartFinishDate = (fechaFin.Day - ff.Day < 2) ? ff.AddDays(2) : fechaFin;

                    ganttControl.OptionsMainTimeRuler.Unit = GanttTimescaleUnit.Week;
                    break;
                case "MesesQuincenas":
                    DevExpress.XtraGantt.Options.GanttControlOptionsPrint quincenas = ganttControl.OptionsPrint;
                    // In the first half, days 1 to 3 move back four days and days 4 to 15 snap to
                    // the 1st. In the second half, days 16 to 18 move back four days and later
                    // days snap to the 16th. For example, the 2nd becomes four days earlier, the
                    // 10th becomes the 1st, the 17th becomes the 13th and the 25th becomes the
                    // 16th.
                    temp = fechaInicio.Day <= 15 ? fechaInicio.Day < 4 ? fechaInicio.AddDays(-4) : new DateTime(fechaInicio.Year, fechaInicio.Month, 1) : (fechaInicio.Day < 19) ? fechaInicio.AddDays(-4) : new DateTime(fechaInicio.Year, fechaInicio.Month, 16);
                    quincenas.ChartStartDate = temp;

                    // From the 15th on, an end within four days of month end moves four days
                    // later, and otherwise it snaps to the last day. Before the 15th, days 13 and
                    // 14 move four days later and earlier days snap to the 15th. For example, the
                    // 28th of a 30-day month becomes the 2nd of the next month, the 20th becomes
                    // the last day, the 13th becomes the 17th and the 5th becomes the 15th.
                    quincenas.ChartFinishDate = (fechaFin.Day >= 15) ? (new DateTime(fechaFin.Year, fechaFin.Month, DateTime.DaysInMonth(fechaFin.Year, fechaFin.Month)).Day - fechaFin.Day < 4) ? fechaFin.AddDays(4) : new DateTime(fechaFin.Year, fechaFin.Month, DateTime.DaysInMonth(fechaFin.Year, fechaFin.Month)) : ((fechaFin.Day > 12)?fechaFin.AddDays(4):new DateTime(fechaFin.Year, fechaFin.Month, 15));
                    ganttControl.OptionsMainTimeRuler.Unit = GanttTimescaleUnit.Day;
                    // Fifteen one-day steps per ruler unit is the setting that
                    // ConfiguraControlGantt checks before it installs the half-month header
                    // drawing.
                    ganttControl.OptionsMainTimeRuler.Count = 15;
                    break;
                case "AnosMeses":
                    DevExpress.XtraGantt.Options.GanttControlOptionsPrint opcionesAnos = ganttControl.OptionsPrint;
                    // A start before the 6th moves back six days into the previous month; later
                    // starts snap to the 1st.
                    temp = fechaInicio.Day < 6 ? fechaInicio.AddDays(-6) : new DateTime(fechaInicio.Year, fechaInicio.Month, 01);
                    opcionesAnos.ChartStartDate = temp;

                    // An end within six days of month end moves six days later; otherwise it snaps
                    // to the last day of the month.
                    ganttControl.OptionsPrint.ChartFinishDate = (DateTime.DaysInMonth(fechaFin.Year, fechaFin.Month) - fechaFin.Day < 6) ? fechaFin.AddDays(6) : new DateTime(fechaFin.Year, fechaFin.Month, DateTime.DaysInMonth(fechaFin.Year, fechaFin.Month));

                    ganttControl.OptionsMainTimeRuler.Unit = GanttTimescaleUnit.Month;
                    break;
                default:
                    DevExpress.XtraGantt.Options.GanttControlOptionsPrint opcionesDefecto = ganttControl.OptionsPrint;
                    opcionesDefecto.ChartStartDate = fechaInicio.AddDays(-1).Date;

                    // Adding 23.9 hours puts the finish at 23:54 of the day after the last date,
                    // so that whole day is visible.
                    ganttControl.OptionsPrint.ChartFinishDate = fechaFin.AddDays(1).Date.AddHours(23.9);

                    ganttControl.OptionsMainTimeRuler.Unit = GanttTimescaleUnit.Day;
                    break;
            }
        }

        /// <summary>
        /// Moves the start back to its Sunday and the end forward to its Saturday, at most six
        /// steps each. A date already on that weekday does not change.
        /// </summary>
        private void DefineFechasEnEscalaSemanal(ref DateTime fechaInicio, ref DateTime fechaFin)
        {
            while (fechaInicio.DayOfWeek != DayOfWeek.Sunday)
            {
                fechaInicio = fechaInicio.AddDays(-1);
            }
            while (fechaFin.DayOfWeek != DayOfWeek.Saturday)
            {
                fechaFin = fechaFin.AddDays(1);
            }
        }
                
        /// <summary>
        /// The data source is the RenglonDePresupuesto list bound in ConfiguraControlGantt, so the
        /// cast gives the row behind the node. For rows that are not programmed, Handled is set so
        /// no bar is printed. Parent and task bars are drawn by hand with critical or default
        /// colours. A bar counts as critical only when its Oid is in actividadesCriticas.
        /// </summary>
        private void GanttControl_CustomPrintTask(object sender, CustomDrawTaskEventArgs e)
        {
            RenglonDePresupuesto renglon = e.Node.TreeList.GetDataRecordByNode(e.Node) as RenglonDePresupuesto;

            if (!renglon.EstaProgramada)
            {
                e.Handled = true;
                return;
            }
            else
            {
                int renglonId = renglon.Oid;
                bool esCritica = actividadesCriticas.Contains(renglonId);
                if (e.Info.Type == GanttChartItemType.ParentIndicator)
                {
                    DibujaAgrupador(e.Cache, e.Info.ShapeBounds, esCritica);
                    e.Handled = true;
                }
                else if (e.Info.Type == GanttChartItemType.Task)
                {
                    DibujaActividad(e.Cache, e.Info, esCritica);
                    e.Handled = true;
                }
            }


            // Items that reach this point, such as the progress indicator, get transparent
            // progress colours, so no progress fill is printed over the bars.
            if (e.Info.Type == GanttChartItemType.ProgressIndicator)
            {
                e.Appearance.BackColor = Color.Transparent;
            }

            e.Appearance.ProgressColor = Color.Transparent;
        }

        /// <summary>
        /// Draws the parent bar as a bracket: a rectangle with a downward tab at each end that
        /// reaches five units below the bar. The points are relative, so the transform is first
        /// moved to the bar's origin.
        /// </summary>
        private void DibujaAgrupador(GraphicsCache cache, RectangleF rect, bool esCritica)
        {
            cache.TranslateTransform(rect.X, rect.Y, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            PointF[] points = new PointF[]
            {
                new PointF(0, 0),
                new PointF(rect.Width, 0),
                new PointF(rect.Width, rect.Height),
                new PointF(rect.Width - 5, rect.Height + 5),
                new PointF(rect.Width - 10, rect.Height),
                new PointF(10, rect.Height),
                new PointF(5, rect.Height + 5),
                new PointF(0, rect.Height),
            };

            cache.Graphics.FillPolygon(mostrarRutaCritica && esCritica ? opusGantt.GanttChartArea.CriticalWorkBrush : opusGantt.GanttChartArea.DefaultParentWorkBrush, points);
            cache.Graphics.DrawPolygon(mostrarRutaCritica && esCritica ? opusGantt.CriticalPen : opusGantt.DefaultParentPen, points);

            // Undoes the translation above. Without it, anything drawn later through this cache
            // would be shifted by the bar's position.
            cache.TranslateTransform(-rect.X, -rect.Y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
        }

        /// <summary>
        /// Without split parts, the bar is one filled rectangle. With split parts, each segment is
        /// filled. Each interruption is drawn as an outline only, using the top and height of the
        /// segment drawn just before it, so the gap box lines up with the bar. An interruption that
        /// comes before any segment gets a top and height of zero.
        /// </summary>
        private void DibujaActividad(GraphicsCache cache, GanttChartTaskInfo info, bool esCritica)
        {
            if (info.SplitParts == null)
            {
                RectangleF rect = info.ShapeBounds;
                cache.FillRectangle(mostrarRutaCritica && esCritica ? opusGantt.GanttChartArea.CriticalWorkBrush : opusGantt.GanttChartArea.DefaultWorkBrush, rect);
                cache.DrawRectangle(mostrarRutaCritica && esCritica ? opusGantt.CriticalPen : opusGantt.DefaultPen, rect);
                return;
            }

            float y = 0f;
            float height = 0f;
            foreach (GanttChartTaskInfo part in info.SplitParts)
            {
                if (part.Type == GanttChartItemType.SplitTaskSegment)
                {
                    RectangleF rect = part.ShapeBounds;
                    y = rect.Y;
                    height = rect.Height;
                    cache.FillRectangle(mostrarRutaCritica && esCritica ? opusGantt.GanttChartArea.CriticalWorkBrush : opusGantt.GanttChartArea.DefaultWorkBrush, rect);
                    cache.DrawRectangle(mostrarRutaCritica && esCritica ? opusGantt.CriticalPen : opusGantt.DefaultPen, rect);
                }
                else
                {
                    RectangleF rect = part.ShapeBounds;
                    rect.Y = y;
                    rect.Height = height;
                    cache.DrawRectangle(opusGantt.GanttChartArea.DefaultPlannedInterruptionPen, rect);
                }
            }
        }

        /// <summary>
        /// A custom period returns the start date from the options, with the time removed.
        /// Otherwise it returns the earliest start among programmed rows. Min throws when no row is
        /// programmed, so at least one programmed row is required.
        /// </summary>
        private DateTime DefineFechaInicio(IList<RenglonDePresupuesto> renglones)
        {
            if (opcionesReporteGantt.PeriodoPrograma == Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.Personalizado)
            {
                return opcionesReporteGantt.FechaInicio.Date;
            }
            return renglones.Where(r => r.EstaProgramada).Select(r => r.FechaInicio).Min();
        }

        /// <summary>
        /// A custom end is moved to 23:54 of its day, so that whole day falls inside the range.
        /// Otherwise it returns the latest end among programmed rows, which also throws when none
        /// is programmed.
        /// </summary>
        private DateTime DefineFechaFin(IList<RenglonDePresupuesto> renglones)
        {
            if (opcionesReporteGantt.PeriodoPrograma == Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.Personalizado)
            {
                DateTime fecha = opcionesReporteGantt.FechaFin;
                fecha = fecha.Date;
                return fecha.AddHours(23.9);
            }
            return renglones.Where(r => r.EstaProgramada).Select(r => r.FechaFin).Max();
        }

        /// <summary>
        /// The mapped names must match properties of the bound types. Oid and ParentOid build the
        /// task tree from the rows. RenglonDePresupuestoId ties each Interrupcion to its row's Oid,
        /// and the four dependency names match the records made by CargaVinculos.
        /// </summary>
        private void ConfiguraControlGantt(GanttControl ganttControl)
        {
            ganttControl.TreeListMappings.KeyFieldName = "Oid";
            ganttControl.TreeListMappings.ParentFieldName = "ParentOid";
            ganttControl.ChartMappings.DurationFieldName = "Esfuerzo";
            ganttControl.ChartMappings.StartDateFieldName = "FechaInicio";
            ganttControl.ChartMappings.FinishDateFieldName = "FechaFin";
            ganttControl.SplitTaskMappings.KeyFieldName = "RenglonDePresupuestoId";
            ganttControl.SplitTaskMappings.StartDateFieldName = "InterrupcionFechaInicio";
            ganttControl.SplitTaskMappings.DurationFieldName = "InterrupcionDuracion";
            ganttControl.DependencyMappings.PredecessorFieldName = "PredecessorID";
            ganttControl.DependencyMappings.SuccessorFieldName = "SuccessorID";
            ganttControl.DependencyMappings.TypeFieldName = "DependencyType";
            ganttControl.DependencyMappings.LagFieldName = "Lag";

            ganttControl.AppearancePrint.Row.Options.UseTextOptions = true;
            ganttControl.AppearancePrint.Row.TextOptions.VAlignment = VertAlignment.Top;


            ganttControl.OptionsBehavior.AutoNodeHeight = true;
            ganttControl.OptionsCustomization.AllowSort = false;
            ganttControl.OptionsView.AutoWidth = false;
            // The built-in critical path highlight is turned off, because critical colouring comes
            // from actividadesCriticas in the custom print handlers.
            ganttControl.OptionsView.CriticalPathHighlightMode = CriticalPathHighlightMode.None;


            // The view presentation must contain a "Descripcion" column, or columns[0] throws.
            // That column's PrintParagraph setting decides whether printed rows grow to fit their
            // text.
            List<ColumnPresentation> columns = viewPresentation.Columns.Where(c => c.FieldName == "Descripcion").ToList();
            ganttControl.OptionsPrint.AutoRowHeight = columns[0].PrintParagraph;
            ganttControl.OptionsPrint.PrintCheckBoxes = false;
            ganttControl.OptionsPrint.PrintFilledTreeIndent = true;
            ganttControl.OptionsPrint.PrintHorzLines = false;
            ganttControl.OptionsPrint.PrintReportFooter = false;
            ganttControl.OptionsPrint.PrintRowFooterSummary = false;
            ganttControl.OptionsPrint.PrintTree = false;
            ganttControl.OptionsPrint.PrintTreeButtons = false;
            ganttControl.OptionsPrint.PrintVertLines = false;
            ganttControl.OptionsPrint.UsePrintStyles = false;


            // The scale is three units per unit of AnchoPeriodo; for example, an AnchoPeriodo of
            // 20 gives columns 60 wide.
            ganttControl.TimescaleColumnSize = opcionesReporteGantt.AnchoPeriodo * 3;
        }

        /// <summary>
        /// Only printable, visible presentation columns are added, keeping their position, width,
        /// caption and formatting. ExpresionCantidad is bound to the Cantidad field. Two hidden
        /// columns, Indice and Nivel, are added after them; Indice is needed for the sort in
        /// ConfiguraControlGantt.
        /// </summary>
        private void CreaColumnas(GanttControl ganttControl, ref int anchoColumnas)
        {
            anchoColumnas = 0;
            ganttControl.Columns.Clear();
            foreach (ColumnPresentation colPres in viewPresentation.Columns)
            {
                if (colPres.IsPrintable && colPres.Visible)
                {
                    string fieldName = colPres.FieldName == "ExpresionCantidad" ? "Cantidad" : colPres.FieldName;

                    TreeListColumn col = new TreeListColumn();
                    col.FieldName = fieldName;
                    col.VisibleIndex = colPres.Position;
                    col.Width = colPres.Width;
                    col.Caption = colPres.HeaderCaption;
                    ganttControl.Columns.Add(col);

                    // The column is looked up again by field name, so the formatting goes to the
                    // first column bound to that field.
                    ConfiguraFomratoDeColumna(ganttControl.Columns[fieldName], colPres);

                    anchoColumnas += col.Width;
                }
            }

            TreeListColumn colIndice = new TreeListColumn();
            colIndice.FieldName = "Indice";
            colIndice.Visible = false;
            if (!ganttControl.Columns.Contains(colIndice))
            { ganttControl.Columns.Add(colIndice); }

            TreeListColumn colOutline = new TreeListColumn();
            colOutline.FieldName = "Nivel";
            colOutline.Visible = false;
            if (!ganttControl.Columns.Contains(colOutline))
            { ganttControl.Columns.Add(colOutline); }

            // The first visible column by index gets 25 extra width. First throws if no column is
            // visible, so at least one presentation column must be printable and visible.
            TreeListColumn colTreeList = ganttControl.Columns.OrderBy(c => c.VisibleIndex).Where(c => c.Visible).First();
            ganttControl.Columns[colTreeList.FieldName].Width += 25;
        }

        /// <summary>
        /// Copies fonts, colours and alignment from the presentation column. Cells are top-aligned
        /// and headers do not wrap. The numeric format with the column's DisplayMask applies only
        /// when the field, with "col" added in front, is in columnasNumericas.
        /// </summary>
        private void ConfiguraFomratoDeColumna(TreeListColumn treeListColumn, ColumnPresentation columnPresentation)
        {
            treeListColumn.AppearanceCell.Font = columnPresentation.Font;
            treeListColumn.AppearanceCell.TextOptions.HAlignment = DefineAlineacionHorizontal(columnPresentation.Alignment);
            treeListColumn.AppearanceCell.TextOptions.VAlignment = VertAlignment.Top;

            if (EsColumnaNumerica("col" + treeListColumn.FieldName))
            {
                treeListColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
                treeListColumn.Format.FormatString = columnPresentation.DisplayMask;
            }

            treeListColumn.AppearanceHeader.Font = columnPresentation.HeaderFont;
            treeListColumn.AppearanceHeader.TextOptions.HAlignment = DefineAlineacionHorizontal(columnPresentation.HeaderAlignment);
            treeListColumn.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;

            treeListColumn.AppearanceCell.ForeColor = columnPresentation.Color;
            treeListColumn.AppearanceCell.BackColor = columnPresentation.BackColor;
            treeListColumn.AppearanceHeader.ForeColor = columnPresentation.HeaderColor;
            treeListColumn.AppearanceHeader.BackColor = columnPresentation.HeaderBackColor;

        }

        private bool EsColumnaNumerica(string nombreDeColumna)
        {
            return columnasNumericas.Contains(nombreDeColumna);
        }

        /// <summary>
        /// Left maps to Near and Right maps to Far; any other alignment maps to Default.
        /// </summary>
        private HorzAlignment DefineAlineacionHorizontal(TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Center:
                    return HorzAlignment.Center;

                case TextAlignment.Left:
                    return HorzAlignment.Near;

                case TextAlignment.Right:
                    return HorzAlignment.Far;

                default:
                    return HorzAlignment.Default;
            }
        }

        /// <summary>
        /// For each row, the keys of InterrupcionesFechas and the values of Interrupciones are
        /// paired by position into start time and duration in hours. Both collections must
        /// enumerate in matching order, with at least as many dates as durations. The id goes up
        /// once per row, so all interruptions of one row share an Oid, and rows without
        /// interruptions still use up an id. For example, rows with 2, 0 and 1 interruptions give
        /// ids 1, 1 and 3.
        /// </summary>
        private List<Interrupcion> CargaInterrupciones(IList<RenglonDePresupuesto> renglones)
        {
            List<Interrupcion> interrupciones = new List<Interrupcion>();

            int idInterrupcion = 1;
            List<DateTime> fechaInicioInterrupciones = new List<DateTime>();
            List<double> duracionInterrupciones = new List<double>();

            foreach (var renglon in renglones)
            {
                foreach (var interrupcion in renglon.InterrupcionesFechas)
                {
                    fechaInicioInterrupciones.Add(interrupcion.Key);
                }
                foreach (var interrupcion in renglon.Interrupciones)
                {
                    duracionInterrupciones.Add(interrupcion.Value);
                }

                for (int i = 0; i < duracionInterrupciones.Count; i++)
                {
                    interrupciones.Add(new Interrupcion { Oid = idInterrupcion, RenglonDePresupuestoId = renglon.Oid, InterrupcionFechaInicio = fechaInicioInterrupciones[i], InterrupcionDuracion = TimeSpan.FromHours(duracionInterrupciones[i]) });
                }
                // Both lists are rebuilt for each row, so the pairing never mixes one row's dates
                // with another row's durations.
                fechaInicioInterrupciones = new List<DateTime>();
                duracionInterrupciones = new List<double>();
                idInterrupcion++;
            }
            return interrupciones;
        }
    }
}
