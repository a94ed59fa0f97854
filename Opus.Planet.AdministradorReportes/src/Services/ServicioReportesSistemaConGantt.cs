/*
 * Turns an existing report layout into a period-by-period schedule report with bars. It adds a
 * period column to the page header and a nested table of per-period bar and distribution rows to
 * the detail row. It also adds report and page footers with per-period totals, and fills group
 * headers and footers from the tagged detail controls. ProcesarControlesProgramaDeObra runs the
 * main steps in a fixed order and stores the widths the footers need. The options object decides
 * which rows, flags and extra total cells exist. The detail, footer and group-footer rows get
 * their extra total cell when DebeImprimirSumasPorRenglon returns true, the same test that adds
 * the header's "Total" cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using JalreRex.Commons;
using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Commons.Services.Reporting;
using Opus.BusinessDomain.Propuesta;
using Opus.Planet.AdministradorReportes.Opciones;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Gantt.JalreRex;
using System.Runtime.CompilerServices;




namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Edits the report passed to the constructor in place. The widths and the two lazily built
    /// group-footer rows are cached on the instance, so they always belong to that one report.
    /// TObject only constrains the constructor argument; everything is stored and handled as
    /// ReportTelrovikBase.
    /// </summary>
    public class ServicioReportesSistemaConGantt<TObject> where TObject : ReportTelrovikBase
    {
        /// <summary>
        /// The report whose bands and tables every method reads and changes; nothing is copied.
        /// </summary>
        private ReportTelrovikBase reporte;
        /// <summary>
        /// Options that decide which rows, cells and footers get built. TipoDeDistribucion is read
        /// as a set of bit flags by casting it to int and masking.
        /// </summary>
        private OpcionesReporteTipoPrograma opcionesDeReporte;
        /// <summary>
        /// Supplies the page-header, detail and footer tables, and creates the new cells that are
        /// added to them.
        /// </summary>
        private ServicioTraduccionVistaAReporte servicioTraduccion;
        /// <summary>
        /// Supplies the decimal counts that FormatoDecimales and the percentage overrides put into
        /// format strings.
        /// </summary>
        private CalculosDecimalesInfo decInfo;
        /// <summary>
        /// Copied from AnchoPeriodo in the constructor. It is the base of every period cell width
        /// in CreaCeldaValoresPorPeriodo.
        /// </summary>
        private int widthBarra;
        /// <summary>
        /// Width of the page-header table measured before the period column is appended.
        /// ObtenerDataFooter uses it as the width of each footer label cell.
        /// </summary>
        private int widthEncabezado;
        /// <summary>
        /// Width of the nested two-row period header table, or 0 when the page header had no row to
        /// hold it. It becomes the width of each footer value cell.
        /// </summary>
        private int widthEncabezadoPeriodo;
        /// <summary>
        /// Taken from FondoBarra. It is used as the text color of the BarraPeriodo cell in the
        /// detail.
        /// </summary>
        private Color colorBarra;
        /// <summary>
        /// Text color of the per-period cell added to a group band; nothing in this class reassigns
        /// it.
        /// </summary>
        private Color colorBarraAgrupador = Color.Gray;

        /// <summary>
        /// Built once in the constructor over the same report. AjustarEspacioEntreRenglones,
        /// CreaControlesPeriodoEnAgrupador and ObtenerTablaPieDeAgrupador use it to find a band's
        /// table, while the WBS label methods create their own instance.
        /// </summary>
        private ServicioManejoDeTags<ReportTelrovikBase> serviceManejoDeTags;

        //Se declara un diccionario con las columnas equivalentes entre el programa y los suministros
        public Dictionary<String, String> EquivalenciasProgramaSuministrosPorConcepto =
            new Dictionary<String, String>()
            {
              {"Clave","ClaveDeRenglon"}
              ,{"Importe","Total"}
              ,{"ImporteMn","TotalMonedaNacional"}
              ,{"ImporteMe","TotalMonedaExtranjera"}
              ,{"Porcentaje","PorcentajeParticipacion"}
            };


        /// <summary>
        /// Only stores its arguments and reads two option values; no layout work happens until a
        /// processing method is called. A null options object fails here, when AnchoPeriodo is
        /// read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServicioReportesSistemaConGantt(TObject reporteBase, OpcionesReporteTipoPrograma opcionesDeDialogo,
                                                ServicioTraduccionVistaAReporte servicioTraduccionVista,
                                                CalculosDecimalesInfo decimalesInfo)
        {
            this.reporte = reporteBase;
            this.opcionesDeReporte = opcionesDeDialogo;
            servicioTraduccion = servicioTraduccionVista;
            decInfo = decimalesInfo;
            this.widthBarra = opcionesDeDialogo.AnchoPeriodo;
            this.colorBarra = opcionesDeDialogo.FondoBarra;
            this.serviceManejoDeTags = new ServicioManejoDeTags<ReportTelrovikBase>(this.reporte);
        }

        /// <summary>
        /// Main entry point, and the order of its steps matters. The header width is read before
        /// CreaEncabezadosPeriodo appends the period cell, so it covers only the original columns.
        /// The footers need both widths, so they are built after the header and detail. Spacing
        /// runs last, after all rows exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProcesarControlesProgramaDeObra()
        {
            //obtiene el width total de la tabla de encabezado
            widthEncabezado = ObtenerWidthFromEncabezado();

            //Crea los encabezados (dd/mm-dd/mm)
            widthEncabezadoPeriodo = CreaEncabezadosPeriodo();

            //Crea los datos por periodo en el renglon detalle
            CreaDatosPeriodoEnDetalle();

            // Footer label cells take the original header width and footer value cells take the
            // period table width, so footer columns sit under the matching header columns.
            CrearFooter(widthEncabezado, widthEncabezadoPeriodo);

            AjustarEspacioEntreRenglones();
        }

        /// <summary>
        /// Moves the group-header table, the first detail control (only when it is a table) and the
        /// group-footer table down by 3 units. Each call moves them again, so calling it twice
        /// shifts them by 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void AjustarEspacioEntreRenglones()
        {
            //Ajusta el espacio de la tabla del encabezado del agrupador
            Band bandAgrupador = this.reporte.Bands[BandKind.GroupHeader];
            // The group header band is looked up by kind, so the report is expected to have one;
            // the returned table is used without a null check.
            XRTable tableAgrupador = serviceManejoDeTags.ObtenerContenedor(bandAgrupador);
            tableAgrupador.Location = new Point(tableAgrupador.Location.X, tableAgrupador.Location.Y + 3);

            //Ajusta el espacio del primer control del detalle cuando es una tabla
            Band bandDetail = this.reporte.Bands[BandKind.Detail];
            // Only the first control of the detail band is considered. Other detail controls keep
            // their position.
            XRControl ctrlDetalle = bandDetail.Controls[0];
            if (ctrlDetalle != null)
            {
                if (ctrlDetalle is XRTable)
                {
                    ctrlDetalle.Location = new Point(ctrlDetalle.Location.X, ctrlDetalle.Location.Y + 3);
                }

            }

            //Ajusta el espacio de la tabla del pie del agrupador
            Band bandPieDetalle = this.reporte.Bands[ BandKind.GroupFooter ];
            // The group footer table is found through the shared tag service, like the group
            // header table above.
            XRTable tablePieDetalle = serviceManejoDeTags.ObtenerContenedor(bandPieDetalle);
            tablePieDetalle.Location = new Point(tablePieDetalle.Location.X, tablePieDetalle.Location.Y + 3);
        }

        /// <summary>
        /// Linear search by exact, case-sensitive Name that returns the first match. Callers treat
        /// a null result as "band not present" and skip their work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Band ObtenerBandaPorNombre(string bandName)
        {
            foreach (Band band in this.reporte.Bands)
            {
                if (band.Name == bandName)
                {
                    return band;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds one new row to the "EncabezadoDeAgrupador" table and gives it one cell per tagged
        /// detail control, in the detail's order. A cell is either bound to the same column of the
        /// parent row or left blank. When distributions are printed in groups, matching cells are
        /// also added to the lazily created importes and porcentajes rows of the group footer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ProcesaLabelDeAgrupadorConWBSParaActividades( string prefijoAgrupador)
        {
            var service = new ServicioManejoDeTags<ReportTelrovikBase>(reporte);
            // With no such band the method returns before it opens the group footer table, so
            // nothing is changed.
            Band encabezadoBand = this.ObtenerBandaPorNombre("EncabezadoDeAgrupador");
            if (encabezadoBand == null)
            {
                return;
            }
            XRTable tbHeaderAgrupador = service.ObtenerContenedor(encabezadoBand);
            tbHeaderAgrupador.BeginInit();
            XRTableRow tbRowEncabezado = new XRTableRow();
            tbHeaderAgrupador.Rows.Add(tbRowEncabezado);
            // The row name joins the given prefix and the band name, e.g. "tbRow" + "X" +
            // "EncabezadoDeAgrupador".
            tbRowEncabezado.Name = "tbRow" + prefijoAgrupador + encabezadoBand.Name;

            //Obtiene la tabla del pie del agrupador
            Band pieBand = this.reporte.Bands[BandKind.GroupFooter];
            XRTable tbPieAgrupador = service.ObtenerContenedor(pieBand);
            tbPieAgrupador.BeginInit();

            // Counts every tagged control, bound or not, so blank cell names stay unique. For
            // example, the third control with column "Unidad" gets "UnidadGroup2".
            int indexControl = 0;

            try
            {
                //Agrega Etiquetas
                this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail],
                    delegate(XRControl control, XRBinding binding)
                    {
                        // Splits the member at its first dot. For "Actividades.Importe", tabla is
                        // "Actividades" and columna is "Importe".
                        int intNivel = binding.DataMember.IndexOf('.');

                        string tabla = binding.DataMember.Substring(0, intNivel);
                        string columna = binding.DataMember.Substring(intNivel + 1);
                            
                        string formatoDeCelda;

                        // && binds tighter than ||, so Clave, ClaveDeRenglon and Descripcion
                        // always get a bound cell. Other printable columns get one only when
                        // CantidadesEnAgrupadores is on.
                        if (EsColumnaImprimibleEnAgrupador(columna) && opcionesDeReporte.CantidadesEnAgrupadores
                            || columna == "ClaveDeRenglon" || columna == "Clave" || columna == "Descripcion")
                        {
                            // The cell is created from the detail control and named after it with
                            // a "Group" suffix.
                            XRTableCell celda = service.CreaCeldaEnRow(tbRowEncabezado, control, "",
                                control.Name + "Group", true);
                            formatoDeCelda = binding.FormatString;

                            // The percentage share column ignores the detail's format and uses the
                            // configured decimals. With Porcentajes = 2 the format becomes
                            // "{0:p2}".
                            if (columna.ToUpper().Equals("PORCENTAJEPARTICIPACION"))
                            {
                                formatoDeCelda = "{0:p" + decInfo.Porcentajes + "}";
                            }

                            // Binds to the same column of the parent row. "Actividades.Importe"
                            // becomes "Actividades.RenglonPadre.Importe".
                            celda.DataBindings.Add(new XRBinding("Text", binding.DataSource,
                                                                 tabla + ".RenglonPadre." + columna, formatoDeCelda));
                        }
                        else
                        {
                            // The blank cell keeps one header cell per detail control, so the
                            // later cells stay in the same order as the detail.
                            service.CreaTableCellEnRow(control, "", tbRowEncabezado,
                                                       columna + "Group" + indexControl);
                        }

                        //Crea las celdas de las distribuciones en el pie del agrupador
                        if (opcionesDeReporte.ImprimirDistribucionesEnAgrupadores)
                        {
                            // Only the description column carries label text. The text holds the
                            // group's description path in square brackets after "IMPORTES DE" or
                            // "PORCENTAJES DE".
                            if (columna.ToUpper().Equals("DESCRIPCION"))
                            {
                                // The first access to RowImportesPorAgrupador creates that row and
                                // appends it to the group footer table. Within one control,
                                // importes is touched before porcentajes, so when both flags are
                                // on the importes row comes first.
                                if (((int) opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.Importes) != 0)
                                {
                                    service.CreaCeldaEnRow(RowImportesPorAgrupador, control,
                                        "IMPORTES DE [" + tabla + ".Agrupador." + columna + "]",
                                        RowImportesPorAgrupador.Name + "_IMPORTES_" + control.Name, true);
                                }
                                // Either percentage flag, cost or progress, shares the single
                                // porcentajes row.
                                if (((int) opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PorcentajeDelCosto) != 0
                                    || ((int) opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PorcentajeDelAvance) != 0)
                                {
                                    service.CreaCeldaEnRow(RowPorcentajesPorAgrupador, control,
                                        "PORCENTAJES DE [" + tabla + ".Agrupador." + columna + "]",
                                        RowPorcentajesPorAgrupador.Name + "_PORCENTAJES_" + control.Name, true);
                                }
                            }
                            else
                            {
                                // Every other column adds an empty cell to the same rows so they
                                // stay in step with the description column.
                                if (((int) opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.Importes) != 0)
                                {
                                    service.CreaCeldaEnRow(RowImportesPorAgrupador, control, "",
                                        RowImportesPorAgrupador.Name + "_IMPORTES_" + control.Name, true);
                                }
                                if (((int) opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PorcentajeDelCosto) != 0
                                    || ((int) opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PorcentajeDelAvance) != 0)
                                {
                                    service.CreaCeldaEnRow(RowPorcentajesPorAgrupador, control, "",
                                        RowPorcentajesPorAgrupador.Name + "_PORCENTAJES_" + control.Name, true);
                                }
                            }
                        }
                        // Incremented after each control whichever branch ran, so the next blank
                        // cell gets the next number.
                        indexControl++;
                    });
            }
            catch (Exception ex)
            {
                // Rethrows the same exception with its stack intact. The finally block still
                // closes both tables first.
                throw;
            }
            finally
            {
                // AdjustSize and EndInit run even after a failure, so BeginInit above is always
                // matched.
                if (tbHeaderAgrupador != null)
                {
                    tbHeaderAgrupador.AdjustSize();
                    tbHeaderAgrupador.EndInit();
                }
                if (tbPieAgrupador != null)
                {
                    tbPieAgrupador.AdjustSize();
                    tbPieAgrupador.EndInit();
                }
            }
        }

        /// <summary>
        /// Compares upper-cased names, so "importe" and "Importe" both match. Most names must match
        /// exactly, but any name containing TOTAL or PRECIOUNITARIO passes: "TotalMonedaNacional"
        /// is printable and "Unidades" is not. A null name would throw at the first ToUpper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private bool EsColumnaImprimibleEnAgrupador(string fieldName)
        {
            return fieldName.ToUpper().Equals("TIPO")
                    || fieldName.ToUpper().Equals("NIVEL")
                    || fieldName.ToUpper().Equals("OID")
                    || fieldName.ToUpper().Equals("CLAVEDERENGLON")
                    || fieldName.ToUpper().Equals("CLAVE")
                    || fieldName.ToUpper().Equals("DESCRIPCION")
                    || fieldName.ToUpper().Equals("FECHAINICIO")
                    || fieldName.ToUpper().Equals("FECHAFIN")
                    || fieldName.ToUpper().Equals("DIASCALENDARIO")
                    || fieldName.ToUpper().Equals("UNIDAD")
                    || fieldName.ToUpper().Equals("CANTIDAD")
                    || fieldName.ToUpper().Equals("IMPORTE")
                    || fieldName.ToUpper().Equals("IMPORTEMN")
                    || fieldName.ToUpper().Equals("IMPORTEME")
                    || fieldName.ToUpper().Contains("TOTAL")
                    || fieldName.ToUpper().Contains("PRECIOUNITARIO")
                    || fieldName.ToUpper().Equals("PORCENTAJE")
                    || fieldName.ToUpper().Equals("PORCENTAJEPARTICIPACION");
                    
        }

        //Se incluyeron encabezados del tipo Memorando para cada actividad generada por matriz
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ProcesaLabelAgrupadorConWBSParaSuministros( string prefijoAgrupador)
        {
            // Declared outside the try so the finally can close whichever of the two tables was
            // opened. Either band may be missing, and the work for a missing band is skipped.
            XRTable tbHeaderAgrupador = null;
            XRTable tbHeaderActividad = null;
            try
            {
                // A new tag service over the same report. It is only used for table lookup and
                // cell creation inside this method.
                var service = new ServicioManejoDeTags<ReportTelrovikBase>(this.reporte);
                XRTableRow tbRowEncabezadoAgrupador = null;
                XRTableRow tbRowEncabezadoActividad = null;

                // When present, the group header gets a new row that holds cells bound to the
                // parent row.
                Band encabezadoBand = this.ObtenerBandaPorNombre("EncabezadoDeAgrupador");
                if (encabezadoBand != null)
                {
                    tbHeaderAgrupador = service.ObtenerContenedor(encabezadoBand);
                    tbHeaderAgrupador.BeginInit();

                    tbRowEncabezadoAgrupador = new XRTableRow();
                    tbHeaderAgrupador.Rows.Add(tbRowEncabezadoAgrupador);
                    tbRowEncabezadoAgrupador.Name = "tbRow" + encabezadoBand.Name;
                }

                // When present, the activity header gets its own new row whose cells are bound to
                // the row itself instead of its parent.
                Band encabezadoActividadBand = this.ObtenerBandaPorNombre("EncabezadoDeActividad");
                if (encabezadoActividadBand != null)
                {
                    tbHeaderActividad = service.ObtenerContenedor(encabezadoActividadBand);
                    tbHeaderActividad.BeginInit();

                    tbRowEncabezadoActividad = new XRTableRow();
                    tbHeaderActividad.Rows.Add(tbRowEncabezadoActividad);
                    tbRowEncabezadoActividad.Name = "tbRow" + encabezadoActividadBand.Name;
                }

                // The same naming counter used by the activities method, suffixed with "Group" or
                // "Act".
                int indexControl = 0;

                //Agrega Etiquetas
                this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail],
                    delegate(XRControl control, XRBinding binding)
                    {
                        // Uses the last dot, unlike the activities method. "A.B.Importe" gives
                        // "Importe", and a member with no dot is kept whole because Substring(0)
                        // returns it unchanged.
                        int intNivel = binding.DataMember.LastIndexOf('.');
                            
                        string columna = binding.DataMember.Substring(intNivel + 1);

                        string formatoDeCelda;
                        // The printability test uses the detail's own column name, before it is
                        // mapped to the supplies name.
                        if (this.EsColumnaImprimibleEnAgrupador(columna))
                        {
                            // Maps program column names to supplies names, e.g. "Importe" to
                            // "Total" and "Porcentaje" to "PorcentajeParticipacion".
                            if (EquivalenciasProgramaSuministrosPorConcepto.ContainsKey(columna))
                            { columna = EquivalenciasProgramaSuministrosPorConcepto[columna]; }


                            formatoDeCelda = binding.FormatString;

                            // Since "Porcentaje" has been mapped, a detail column "Porcentaje"
                            // also gets the configured percentage format here.
                            if (columna.ToUpper().Equals("PORCENTAJEPARTICIPACION"))
                            {
                                formatoDeCelda = "{0:p" + decInfo.Porcentajes + "}";
                            }

                            //Agrega el control correspondiente al Agrupador
                            if (encabezadoBand != null && (opcionesDeReporte.CantidadesEnAgrupadores
                                    || columna == "Clave" || columna == "ClaveDeRenglon" || columna == "Descripcion"))
                            {
                                XRTableCell celda = service.CreaCeldaEnRow(tbRowEncabezadoAgrupador, control, "",
                                    control.Name + "Group", true);
                                // With a prefix P and detail column "Importe", the group cell
                                // binds to "P.RenglonPadre.Total".
                                celda.DataBindings.Add(new XRBinding("Text", binding.DataSource,
                                    prefijoAgrupador + ".RenglonPadre." + columna, formatoDeCelda));
                            }
                            else if (encabezadoBand != null)
                            {
                                // Blank cell that keeps the group header cell count equal to the
                                // number of tagged controls.
                                service.CreaTableCellEnRow(control, "", tbRowEncabezadoAgrupador,
                                    columna + "Group" + indexControl);
                            }

                            //Agrega el control correspondiente a la Actividad
                            if (encabezadoActividadBand != null)
                            {
                                // Every printable column is bound in the activity header, whatever
                                // CantidadesEnAgrupadores says. For the same example it binds to
                                // "P.Total".
                                XRTableCell celda2 = service.CreaCeldaEnRow(tbRowEncabezadoActividad, control, "",
                                    control.Name + "Act", true);
                                celda2.DataBindings.Add(new XRBinding("Text", binding.DataSource,
                                    prefijoAgrupador + "." + columna, formatoDeCelda));
                            }
                        }
                        else
                        {
                            // Non-printable columns get a blank cell in each header row that
                            // exists, so both rows stay aligned with the detail.
                            if (encabezadoBand != null)
                            {
                                service.CreaTableCellEnRow(control, "", tbRowEncabezadoAgrupador,
                                    columna + "Group" + indexControl);
                            }
                            if (encabezadoActividadBand != null)
                            {
                                service.CreaTableCellEnRow(control, "", tbRowEncabezadoActividad,
                                    columna + "Act" + indexControl);
                            }
                        }
                        // Incremented for every tagged control, so names stay unique across both
                        // rows.
                        indexControl++;
                    });
            }
            catch (Exception ex)
            {
                // Rethrows unchanged. The finally block closes the tables that were opened.
                throw;
            }
            finally
            {
                // Null checks are needed here because either band may be absent, and then its
                // table was never opened.
                if (tbHeaderAgrupador != null)
                {
                    tbHeaderAgrupador.AdjustSize();
                    tbHeaderAgrupador.EndInit();
                }

                if (tbHeaderActividad != null)
                {
                    tbHeaderActividad.AdjustSize();
                    tbHeaderActividad.EndInit();
                }
            }
        }

        /// <summary>
        /// Fills one new row in the group header band, found by kind rather than by name. The
        /// column whose name equals dataMemberDestino (exact, case-sensitive) gets the label text
        /// in square brackets, and every other tagged control gets a blank cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ProcesaLabelAgrupadorConWBSParaPersonalIndirectos(string dataMemberDestino, string etiqueta)
        {
            var service = new ServicioManejoDeTags<ReportTelrovikBase>(this.reporte);
            Band headerBand = this.reporte.Bands[BandKind.GroupHeader];
            int indexControl = 0;

            // Unlike the other WBS methods, the band and its table are used without a null check.
            XRTable tbRow = service.ObtenerContenedor(headerBand);
            tbRow.BeginInit();
            XRTableRow tbRow1 = new XRTableRow();
            tbRow.Rows.Add(tbRow1);
            tbRow1.Name = "tbRow" + headerBand.Name;

            //Agrega Etiquetas
            try
            {
                this.reporte.ProcesaTagsEspeciales(
                    this.reporte.Bands[BandKind.Detail],
                    (control, binding) =>
                    {
                        // Last-dot split, so a member without a dot is compared whole against
                        // dataMemberDestino.
                        int intNivel = binding.DataMember.LastIndexOf('.');
                        string columna = binding.DataMember.Substring(intNivel + 1);
                        if (columna == dataMemberDestino)
                        {
                            // The label is wrapped in square brackets, e.g. etiqueta "Puesto"
                            // gives the text "[Puesto]".
                            service.CreaTableCellEnRow(control, "[" + etiqueta + "]", tbRow1, control.Name + "Group",
                                false, true);
                        }
                        else
                        {
                            service.CreaTableCellEnRow(control, "", tbRow1,
                                columna + "Group" + indexControl);
                        }
                        // Counts every control so that the blank cell names stay unique.
                        indexControl++;
                    });
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // AdjustSize runs first and the explicit width is set afterwards, so the tag
                // service's WidthEncabezado replaces the computed width.
                tbRow.AdjustSize();
                tbRow.WidthF = service.WidthEncabezado;
                tbRow.EndInit();
            }
        }

        /// <summary>
        /// Returns the page-header table width, or 0 when there is no such table. It is read before
        /// the period column is added, so it measures only the original columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private int ObtenerWidthFromEncabezado()
        {
            //Obtiene la tabla de los encabezados
            XRTable table = this.servicioTraduccion.GetTableOfPageHeaders();

            //Si existe, la obtiene
            if (table != null)
            {
                return table.Width; 
            }

            //En cualquier otro caso, retorna 0
            return 0;
        } 

        /// <summary>
        /// Appends to row 0 of the page header a cell holding a nested two-row table of period
        /// start and end dates. When per-row totals are printed, it also appends a "Total" cell.
        /// Returns the nested table's width, or 0 when the header had no row to hold it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private int CreaEncabezadosPeriodo()
        {
            //Inicializa el width en 0
            int width = 0;

            //Obtiene la tabla de los Encabezados
            XRTable tableEncabezados = this.servicioTraduccion.GetTableOfPageHeaders();
            // The outer header table stays in BeginInit while the nested table and the Total cell
            // are added. The finally block ends it.
            tableEncabezados.BeginInit();

            try
            {
                //Declara la tabla que contendrá las columnas de los encabezados en dos filas
                XRTable tableEncabezadoPeriodo = new XRTable();
                // The nested table has no borders of its own. Its cells draw only a right border
                // and the holding cell draws top and bottom borders.
                tableEncabezadoPeriodo.Borders = DevExpress.XtraPrinting.BorderSide.None;

                //Agregamos la tabla de periodos a una nueva celda de los encabezados
                XRTableCell celda = this.AddControlPeriodosToPageHeaders(tableEncabezadoPeriodo);

                // A null cell means the header table has no rows. The nested table is then left
                // unattached and the width stays 0.
                if (celda != null)
                {
                    //Establece las características de la tabla
                    tableEncabezadoPeriodo.Name = "TableEncabezadosPeriodo";
                    // Each of the two rows holds one period-sized cell: the start date
                    // (dd/MMM/yyyy) above the end date. Both rows are 50 high.
                    tableEncabezadoPeriodo.BeginInit();

                    try
                    {
                        //Instancea un nuevo objeto de Tipo XRTableRow para la primera fila 
                        XRTableRow tableRowEncabezadoPeriodo = new XRTableRow();

                        //Añade el nuevo row a la tabla de encabezados
                        tableEncabezadoPeriodo.Rows.Add(tableRowEncabezadoPeriodo);

                        //Defenimos el height de la primer fila. Todas las columnas deben tener el mismo height, o se desajustaría la celda,
                        //La celda aparecería más pequeña que el resto
                        tableRowEncabezadoPeriodo.Height = 50;

                        //Agregaos una fila por cada arreglo de periodos dentro del mismo range de fechas
                        XRTableCell cellEncabezadoPeriodo1 = this.CreaCeldaValoresPorPeriodo(
                            tableRowEncabezadoPeriodo, string.Empty, false);

                        //El borde solo es el derecho
                        cellEncabezadoPeriodo1.Borders = BorderSide.Right;

                        //Definimos el tipo de Binding de datos
                        cellEncabezadoPeriodo1.DataBindings.Add("Text", reporte.DataSource,
                                                                reporte.DataMember + ".FechaInicioPeriodo",
                                                                "{0:dd/MMM/yyyy}");

                        //Instancea un nuevo objeto de Tipo XRTableRow para la segunda fila 
                        XRTableRow tableRowEncabezadoPeriodo2 = new XRTableRow();

                        //Añade el nuevo row a la tabla de encabezados
                        tableEncabezadoPeriodo.Rows.Add(tableRowEncabezadoPeriodo2);

                        //Defenimos el height de la segunda fila. Todas las columnas deben tener el mismo height, o se desajustaría la celda,
                        //La celda aparecería más pequeña que el resto
                        tableRowEncabezadoPeriodo2.Height = 50;

                        //Agregaos una fila por cada arreglo de periodos dentro del mismo range de fechas
                        XRTableCell cellEncabezadoPeriodo2 = this.CreaCeldaValoresPorPeriodo(
                            tableRowEncabezadoPeriodo2, string.Empty, false);

                        //El borde solo es el derecho
                        cellEncabezadoPeriodo2.Borders = BorderSide.Right;

                        //Definimos el tipo de Binding de datos
                        cellEncabezadoPeriodo2.DataBindings.Add("Text", reporte.DataSource,
                                                                reporte.DataMember + ".FechaFinPeriodo",
                                                                "{0:dd/MMM/yyyy}");

                        // The Total cell goes into the outer header row, to the right of the
                        // period cell. It is added under the same test as the extra cells in the
                        // detail and footer rows, so the columns line up.
                        if (this.DebeImprimirSumasPorRenglon())
                        {
                            XRTableCell celdaTotal = this.CreaCeldaValoresPorPeriodo(tableEncabezados.Rows[0], string.Empty, false);
                            celdaTotal.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
                            // Static label; no data binding is added to this cell.
                            celdaTotal.Text = "Total";
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        // The nested table is sized before its height and width are read below.
                        tableEncabezadoPeriodo.AdjustSize();
                        tableEncabezadoPeriodo.EndInit();

                        // The holding cell's parent row takes the nested table's height, about 100
                        // with two rows of 50, so the dates are not clipped.
                        celda.Parent.HeightF = tableEncabezadoPeriodo.HeightF;

                        // Set in finally, but it is returned only when nothing threw, because any
                        // exception is rethrown.
                        width = tableEncabezadoPeriodo.Width;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                tableEncabezados.AdjustSize();
                tableEncabezados.EndInit();
            }
            // 0 when no period cell was created.
            return width;
        }  //Fin CreaEncabezadoPeriodo

        /// <summary>
        /// Creates a cell with top and bottom borders, appends it to the first row of the
        /// page-header table and puts the given control inside it. Returns null without changing
        /// anything when the table is missing or has no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public XRTableCell AddControlPeriodosToPageHeaders(XRControl control)
        {
            //Obtiene la Tabla que contiene los encabezados como un row
            XRTable tableEncabezados = this.servicioTraduccion.GetTableOfPageHeaders();

            if (tableEncabezados != null && tableEncabezados.Rows.Count > 0)
            {
                // Creamos una celda para agregar como contenedor de los datos de este periodo
                XRTableCell celda = this.servicioTraduccion.CreaCelda();

                // Establecemos los bordes superior e inferior de la celda
                celda.Borders = BorderSide.Top | BorderSide.Bottom;

                // Agregamos la celda a la fila del encabezado
                tableEncabezados.Rows[0].Controls.Add(celda);

                //Agregamos el control a la celda
                celda.Controls.Add(control);

                // Callers put content into the returned cell and resize its parent row.
                return celda;
            }
            return null;
        }

        /// <summary>
        /// Returns the font of the first table cell in the detail band, or an 8-point generic serif
        /// font when there is none. It is called once for every period cell created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private Font ObtenerFontFromDetail()
        {
            Font font = new Font(FontFamily.GenericSerif, 8);

            Band detailBand = this.reporte.Bands.GetBandByType(typeof(DetailBand));
            if (detailBand != null)
            {
                // Only the first table cell found is used.
                foreach (XRTableCell control in detailBand.AllControls<XRTableCell>())
                {
                    return control.Font;
                }
            }

            return font;
        }

        /// <summary>
        /// Adds a period cell bound to fieldName to row 0 of the named band's table, plus a blank
        /// cell when per-row totals are printed. When distributions are printed in groups, it then
        /// adds the summed importes and porcentajes cells to the group footer rows. It returns
        /// quietly when the band does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void CreaControlesPeriodoEnAgrupador(string bandaName, string fieldName)
        {
            Band groupBand = this.ObtenerBandaPorNombre(bandaName);

            if (groupBand == null)
            {
                return;
            }

            XRTable tablePie = serviceManejoDeTags.ObtenerContenedor(groupBand);
            tablePie.BeginInit();

            //Obtiene la fila
            XRTableRow tbRow = tablePie.Rows[0];

            try
            {
                //Concatena dentro de la celda
                XRTableCell cellAgrupador = this.CreaCeldaValoresPorPeriodo(tbRow, bandaName + "CellAgrupadorPeriodo", false);

                // Gray text marks the group's own period value, unlike the detail bar cell.
                cellAgrupador.ForeColor = this.colorBarraAgrupador;

                //Definimos el tipo de Binding de datos
                cellAgrupador.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + "." + fieldName);

                // The blank cell matches the Total column added to the header under the same test.
                if (this.DebeImprimirSumasPorRenglon())
                {
                    XRTableCell cellAgrupador2 =
                        this.CreaCeldaValoresPorPeriodo(tbRow, bandaName + "CellAgrupadorPeriodoVacio", false);

                    // A single space rather than an empty text.
                    cellAgrupador2.Text = " ";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                tablePie.AdjustSize();
                tablePie.EndInit();
            }
            // TipoDeDistribucion must have at least one flag and
            // ImprimirDistribucionesEnAgrupadores must be on. procesarValoresPorPeriodoAgrupador
            // checks the specific flags again.
            if ((int) this.opcionesDeReporte.TipoDeDistribucion != 0 &&
                this.opcionesDeReporte.ImprimirDistribucionesEnAgrupadores)
            {
                // The group footer table is opened around the call, because the lazy row
                // properties may append new rows to it.
                var tbl = ObtenerTablaPieDeAgrupador();
                tbl.BeginInit();
                try
                {
                    procesarValoresPorPeriodoAgrupador();
                }
                finally
                {
                    tbl.AdjustSize();
                    tbl.EndInit();
                }
            }
        } //Fin CreaControlesPeriodoEnAgrupador

        /// <summary>
        /// Appends to row 0 of the detail table a transparent cell named "CellDatosPeriodo" holding
        /// a nested table. Its first row carries the bar value for the period. Further rows for
        /// quantities, amounts and percentages are added when distribution flags are set. The outer
        /// detail table is always closed in the finally block, even when no row exists to hold the
        /// nested table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private XRTable CreaDatosPeriodoEnDetalle()
        {
            //Obtiene la tabla de detalle
            XRTable tableDetalle = this.servicioTraduccion.GetTableDetail();
            tableDetalle.BeginInit();

            try
            {
                // Creamos el XrTable que continene los 2 registros
                XRTable table = new XRTable();

                // Creamos un control para la fecha y lo agregamos a la tabla
                XRTableCell celda = this.AddControlPeriodosToDetail(table);
                // A null cell means the detail table has no rows; the nested table is then
                // returned empty and unattached.
                if (celda != null)
                {
                    table.BeginInit();
                    try
                    {
                        //Define las propiedades de la tabla
                        table.Name = "TableDatosPeriodo";

                        //Instancea una nueva fila de la tabla
                        XRTableRow tableRow = new XRTableRow();

                        //Añade la fila a la tabla en uso
                        table.Rows.Add(tableRow);

                        //Define la longitud de la fila
                        tableRow.HeightF = (opcionesDeReporte.AltoBarra + 4);

                        //Agregaos una fila por cada arreglo de periodos dentro del mismo range de fechas
                        XRTableCell cellDato = this.CreaCeldaValoresPorPeriodo(tableRow);

                        //Aplica el color a la celda que contendrá el texto ($) para no pintar los datos en la barra
                        cellDato.ForeColor = this.colorBarra;

                        //Da valores a la celda
                        cellDato.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".BarraPeriodo");

                        //Si está activado el parámetro de imprimir los subtotales por renglón, crea una celda por cada subtotal activo
                        if (this.DebeImprimirSumasPorRenglon())
                        {
                            // Left unbound on purpose, so the bar row keeps the same cell count as
                            // the header, which has its Total column.
                            XRTableCell cellTotalRenglon = this.CreaCeldaValoresPorPeriodo(tableRow);
                        }

                        // creamos un nuevo row por cantidad, importe y porcentaje, en este caso por cantidades
                        if ((int) this.opcionesDeReporte.TipoDeDistribucion != 0)
                        {
                            // Any distribution flag adds rows under the bar row. Each of these
                            // rows is named with the "tableRowDetalle" prefix, e.g.
                            // "tableRowDetalleMonto".
                            this.procesarCantidadesPorPeriodoDetalle(table, "tableRowDetalle");
                        }
                    }
                    finally
                    {
                        // The nested table is sized first, then the holding row takes its height,
                        // and only then does EndInit run. Because of this order the row height
                        // reflects every added row.
                        table.AdjustSize();
                        celda.Parent.HeightF = table.HeightF;
                        table.EndInit();
                    }
                }

                // ProcesarControlesProgramaDeObra ignores this return value.
                return table;
            }
            finally
            {
                tableDetalle.AdjustSize();
                tableDetalle.EndInit();
            }
        } 

        /// <summary>
        /// True when at least one per-row total option is on together with its matching
        /// distribution flag. Example: TotalesPorRenglonMontos on with only the Cantidades flag set
        /// gives false unless another pair matches. TotalesPorRenglonPorcentajes pairs with either
        /// percentage flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private bool DebeImprimirSumasPorRenglon()
        {
            return
                //Totales por renglón Cantidades
                (this.opcionesDeReporte.TotalesPorRenglonCantidades
                    && ((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.Cantidades) !=
                       0)
                //Totales por renglón Importes
                || (this.opcionesDeReporte.TotalesPorRenglonMontos
                    && ((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.Importes) != 0)
                    //Totales por renglón Porcentajes del Costo Total
                || (this.opcionesDeReporte.TotalesPorRenglonPorcentajes
                    && ((int) this.opcionesDeReporte.TipoDeDistribucion &
                    (int) TipoDeDistribucionEnGantt.PorcentajeDelCosto) != 0)
                    //Totales por renglón Porcentajes Del Avance
                || (this.opcionesDeReporte.TotalesPorRenglonPorcentajes
                    && ((int) this.opcionesDeReporte.TipoDeDistribucion &
                    (int) TipoDeDistribucionEnGantt.PorcentajeDelAvance) != 0)
                    // Totales por renglón Personas
                || (this.opcionesDeReporte.TotalesPorRenglonPersonas
                    && ((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PersonalIndirecto) != 0);
        }

        /// <summary>
        /// Like AddControlPeriodosToPageHeaders, but for the first detail row. The new cell is
        /// transparent so the bar drawn in it shows through. Returns null when the detail table is
        /// missing or empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public XRTableCell AddControlPeriodosToDetail(XRControl control)
        {
            //Obtiene la tabla que le corresponde como contenedor
            XRTable tableDetail = this.servicioTraduccion.GetTableDetail();

            if (tableDetail != null && tableDetail.Rows.Count > 0)
            {
                // Creamos una celda para agregar como contenedor de los datos de este periodo
                XRTableCell celda = this.servicioTraduccion.CreaCelda();
                if (celda != null)
                {
                    celda.Name = "CellDatosPeriodo";
                }

                // The cell is appended after the existing detail cells, so the period data sits in
                // the last column.
                tableDetail.Rows[0].Controls.Add(celda);

                // Seteamos propiedades de la celda
                celda.BackColor = Color.Transparent;

                //Agregamos el control a la celda
                celda.Controls.Add(control);

                // The caller sets this cell's parent row height from the nested table.
                return celda;
            }

            return null;
        }

        /// <summary>
        /// Builds the report footer only when at least one per-period total option is on. The page
        /// footer is built only when a per-sheet option is on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private void CrearFooter(int widthDetalle, int widthPeriodos)
        {
            //Si está activa alguna de las opciones por período, getenra el footer de período
            if (this.opcionesDeReporte.TotalPorPeriodoCantidadParcial
                || this.opcionesDeReporte.TotalPorPeriodoCantidadAcumulada
                || this.opcionesDeReporte.TotalPorPeriodoMontoParcial
                || this.opcionesDeReporte.TotalPorPeriodoMontoAcumulado
                || this.opcionesDeReporte.TotalPorPeriodoPorcentajeParcial
                || this.opcionesDeReporte.TotalPorPeriodoPorcentajeAcumulado)
            {
                // The report footer gets up to six rows, one for each per-period option that is
                // on. Their cell names start with "reporte".
                XRTable tbl = this.servicioTraduccion.GetTableOfReportFooter();
                this.ObtenerDataFooter(tbl, "reporte", this.opcionesDeReporte.TotalPorPeriodoCantidadParcial
                                                       , this.opcionesDeReporte.TotalPorPeriodoCantidadAcumulada
                                                       , this.opcionesDeReporte.TotalPorPeriodoMontoParcial
                                                       , this.opcionesDeReporte.TotalPorPeriodoMontoAcumulado
                                                       , this.opcionesDeReporte.TotalPorPeriodoPorcentajeParcial
                                                       , this.opcionesDeReporte.TotalPorPeriodoPorcentajeAcumulado
                                                       , widthDetalle
                                                       , widthPeriodos);
            }

            //Si está activa alguna de las opciones por hoja, genera el footer de hoja,
            //usamos reglas invertidas en los parámetros de Parcial y Acumulado porque los cálculos se hacen de derecha a izquierda
            if (this.opcionesDeReporte.TotalPorHojaParcial || this.opcionesDeReporte.TotalPorHojaAcumulado)
            {
                // The sheet options fill only the two importe slots. The page footer can therefore
                // show only "Suma en la hoja" and "Suma acumulada" rows, with names starting with
                // "pagina".
                XRTable tbl = this.servicioTraduccion.GetTableOfPageFooter();
                this.ObtenerDataFooter(tbl, "pagina", false, false
                                       , this.opcionesDeReporte.TotalPorHojaParcial
                                       , this.opcionesDeReporte.TotalPorHojaAcumulado
                                       , false
                                       , false
                                       , widthDetalle
                                       , widthPeriodos);
            }
        }

        /// <summary>
        /// Adds one row per true flag, always in this order: cantidad parcial and acumulada,
        /// importe parcial and acumulado, porcentaje parcial and acumulado. Each row has a bold
        /// label cell with the original header width, then a bold value cell with the period width.
        /// The value cell is bound to a period field and given a summary. When per-row totals are
        /// printed, a blank cell is added last to match the header's Total column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private XRTable ObtenerDataFooter(XRTable table, string prefijo, bool totalCantidadParcial, bool totalCantidadAcumulada
                                          , bool totalMontoParcial, bool totalMontoAcumulado, bool totalPorcentajeParcial
                                          , bool totalPorcentajeAcumulado, int widthDetalle, int widthPeriodos)
        {
            table.BeginInit();
            try
            {
                // Rows are added through Controls, after the rows the footer table already has.
                if (totalCantidadParcial)
                {
                    // Agregamos una fila a la tabla
                    XRTableRow row = new XRTableRow();
                    table.Controls.Add(row);

                    //Crea la celda con el Label Cantidad en el renglon seleccionado!!!
                    XRTableCell cell1 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "LabelCantidadParcial", true);
                    cell1.Text = "Cantidad parcial";
                    // The label width is the width of the original header columns, so the value
                    // cell starts under the period column.
                    cell1.Width = widthDetalle;

                    //Crean celda con la cantidad en el rengon en uso!!!
                    XRTableCell cell2 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "CantidadParcial", true);
                    cell2.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".CantidadPeriodo",
                                           FormatoDecimales("cantidades"));

                    // The value cell keeps the period binding and receives the summary code
                    // "SUMA". The accumulated rows use other summary codes.
                    this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cell2, "SUMA",
                                                                                   FormatoDecimales("cantidades"));
                    // The value width is set after the summary is created, and equals the nested
                    // period header width.
                    cell2.Width = widthPeriodos;

                    // A blank trailing cell keeps the footer aligned with the header's Total
                    // column.
                    if (this.DebeImprimirSumasPorRenglon())
                    {
                        string nombreCelda = prefijo + "cellCantidadParcial";
                        XRTableCell cell3 = this.CreaCeldaValoresPorPeriodo(row, nombreCelda, true);
                        cell3.Text = " ";
                    }
                }

                if (totalCantidadAcumulada)
                {
                    // Agregamos una fila a la tabla
                    XRTableRow row = new XRTableRow();
                    table.Controls.Add(row);

                    XRTableCell cell1 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "LabelCantidadAcumulada", true);
                    cell1.Text = "Cantidad acumulada";
                    cell1.Width = widthDetalle;

                    XRTableCell cell2 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "CantidadAcumulada", true);
                    cell2.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".CantidadPeriodo",
                                           FormatoDecimales("cantidades"));

                    // Accumulated quantity uses a different summary code from the partial row,
                    // with the same field and format.
                    this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cell2, "SUMAYASUMAH",
                                                                                   FormatoDecimales("cantidades"));
                    cell2.Width = widthPeriodos;

                    if (this.DebeImprimirSumasPorRenglon())
                    {
                        string nombreCelda = prefijo + "cellCantidadAcumulada";
                        XRTableCell cell3 = this.CreaCeldaValoresPorPeriodo(row, nombreCelda, true);
                        cell3.Text = " ";
                    }
                }

                if (totalMontoParcial)
                {
                    // Agregamos una fila a la tabla
                    XRTableRow row = new XRTableRow();
                    table.Controls.Add(row);

                    XRTableCell cell1 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "LabelMontoParcial", true);
                    cell1.Text = "Importe parcial";
                    // The page footer relabels this row as a sheet sum; the binding and summary
                    // stay the same.
                    if (prefijo == "pagina")
                        cell1.Text = "Suma en la hoja";
                    cell1.Width = widthDetalle;

                    XRTableCell cell2 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "MontoParcial", true);
                    // Amounts use the currency format with decInfo.Costos decimals, e.g. "{0:c2}"
                    // when Costos is 2.
                    cell2.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".ImportePeriodo",
                                       FormatoDecimales("costos"));
                    this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cell2, "SUMA",
                                                                                   FormatoDecimales("costos"));
                    cell2.Width = widthPeriodos;
                    //Crea Celda de Vacío
                    if (this.DebeImprimirSumasPorRenglon())
                    {
                        string nombreCelda = prefijo + "cellMontoParcial";
                        XRTableCell cell3 = this.CreaCeldaValoresPorPeriodo(row, nombreCelda, true);
                        cell3.Text = " ";
                    }
                }

                if (totalMontoAcumulado)
                {
                    // Agregamos una fila a la tabla
                    XRTableRow row = new XRTableRow();
                    table.Controls.Add(row);

                    XRTableCell cell1 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "LabelMontoAcumulado", true);
                    cell1.Text = "Importe acumulado";
                    if (prefijo == "pagina") cell1.Text = "Suma acumulada";
                    cell1.Width = widthDetalle;

                    XRTableCell cell2 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "MontoAcumulado", true);
                    cell2.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".ImportePeriodo",
                                           FormatoDecimales("costos"));
                    // Only the page footer's accumulated amount uses "ASUMA". The report footer
                    // uses "SUMAYASUMAH", like the other accumulated rows.
                    if (prefijo == "pagina")
                    {
                        this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cell2, "ASUMA",
                                                                                           FormatoDecimales("costos"));
                    }
                    else
                    {
                        this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cell2, "SUMAYASUMAH",
                                                                                           FormatoDecimales("costos"));
                    }
                    cell2.Width = widthPeriodos;

                    if (this.DebeImprimirSumasPorRenglon())
                    {
                        string nombreCelda = prefijo + "cellMontoAcumulado";
                        XRTableCell cell3 = this.CreaCeldaValoresPorPeriodo(row, nombreCelda, true);
                        cell3.Text = " ";
                    }
                }

                if (totalPorcentajeParcial)
                {
                    // Agregamos una fila a la tabla
                    XRTableRow row = new XRTableRow();
                    table.Controls.Add(row);

                    XRTableCell cell1 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "LabelPorcentajeParcial", true);
                    cell1.Text = "Porcentaje parcial";
                    cell1.Width = widthDetalle;

                    XRTableCell cell2 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "PorcentajeParcial", true);
                    // Percentages use the percent format with decInfo.Porcentajes decimals.
                    cell2.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".PorcentajePeriodo",
                                           FormatoDecimales("porcentajes"));
                    this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cell2, "SUMA",
                                                                                   FormatoDecimales("porcentajes"));
                    cell2.Width = widthPeriodos;

                    if (this.DebeImprimirSumasPorRenglon())
                    {
                        string nombreCelda = prefijo + "cellPorcentajeParcial";
                        XRTableCell cell3 = this.CreaCeldaValoresPorPeriodo(row, nombreCelda, true);
                        cell3.Text = " ";
                    }
                }

                if (totalPorcentajeAcumulado)
                {
                    // Agregamos una fila a la tabla
                    XRTableRow row = new XRTableRow();
                    table.Controls.Add(row);

                    XRTableCell cell1 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "LabelPorcentajeAcumulado", true);
                    cell1.Text = "Porcentaje acumulado";
                    cell1.Width = widthDetalle;

                    XRTableCell cell2 = this.CreaCeldaValoresPorPeriodo(row, prefijo + "PorcentajeAcumulado", true);
                    cell2.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".PorcentajePeriodo",
                                           FormatoDecimales("porcentajes"));
                    this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cell2, "SUMAYASUMAH",
                                                                                   FormatoDecimales("porcentajes"));
                    cell2.Width = widthPeriodos;

                    if (this.DebeImprimirSumasPorRenglon())
                    {
                        string nombreCelda = prefijo + "cellPorcentajeAcumulado";
                        XRTableCell cell3 = this.CreaCeldaValoresPorPeriodo(row, nombreCelda, true);
                        cell3.Text = " ";
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows unchanged, after the finally block has sized and closed the table.
                throw;
            }
            finally
            {
                table.AdjustSize();
                table.EndInit();
            }
            // Callers ignore the returned table; its rows have already been added in place.
            return table;
        } //Fin ObtenerDataFooter

        /// <summary>
        /// Adds one bold summed cell to the group footer's importes row and one to its porcentajes
        /// row, according to the distribution flags. A blank cell follows each when per-row totals
        /// are printed. It checks ImprimirDistribucionesEnAgrupadores again, although the only
        /// caller already did.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private void procesarValoresPorPeriodoAgrupador()
        {
            //Crea el Monto en la fila RowImportesPorAgrupador
            if (((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.Importes) != 0
                && this.opcionesDeReporte.ImprimirDistribucionesEnAgrupadores)
            {
                // Reading RowImportesPorAgrupador here creates and appends the row if
                // ProcesaLabelDeAgrupadorConWBSParaActividades has not already done so.
                XRTableCell cellMonto = this.CreaCeldaValoresPorPeriodo(this.RowImportesPorAgrupador,
                                                                        "CELLPIEAGRUPADORPERIODOMONTO", true);
                cellMonto.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".ImportePeriodo",
                                           FormatoDecimales("importes"));
                // "SUMA" is the same summary code used by the partial footer rows.
                this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cellMonto, "SUMA",
                                                                                   FormatoDecimales("importes"));

                //si está activado el parámetro de imprimir los subtotales por renglón, crea una celda por cada subtotal activo
                if (this.DebeImprimirSumasPorRenglon())
                {
                    // Fixed names, so a second call on the same report would add cells with
                    // duplicate names.
                    string nombreCelda = "CELLPIEAGRUPADORPERIODOMONTOVACIO";
                    XRTableCell cellTotalRenglon = this.CreaCeldaValoresPorPeriodo(RowImportesPorAgrupador, nombreCelda,
                                                                                   true);
                    cellTotalRenglon.Text = " ";
                }
            }
            //Crea el Porcentaje en la fila RowPorcentajesPorAgrupador
            if ((((int) this.opcionesDeReporte.TipoDeDistribucion &
                  (int) TipoDeDistribucionEnGantt.PorcentajeDelCosto) != 0
                 || ((int) this.opcionesDeReporte.TipoDeDistribucion &
                     (int) TipoDeDistribucionEnGantt.PorcentajeDelAvance) != 0) &&
                this.opcionesDeReporte.ImprimirDistribucionesEnAgrupadores)
            {
                // Both percentage flags share this single row and its single bound cell.
                XRTableCell cellPorcentaje = this.CreaCeldaValoresPorPeriodo(this.RowPorcentajesPorAgrupador,
                                                                             "CELLPIEAGRUPADORPERIODOPORCENTAJE", true);
                cellPorcentaje.DataBindings.Add("Text", reporte.DataSource,
                                                reporte.DataMember + ".PorcentajePeriodo",
                                                FormatoDecimales("porcentajes"));
                this.reporte.ServicioTraduccionBaseAReporte.CreateSummaryInControl(cellPorcentaje, "SUMA",
                                                                                   FormatoDecimales("porcentajes"));

                //si está activado el parámetro de imprimir los subtotales por renglón, crea una celda por cada subtotal activo
                if (this.DebeImprimirSumasPorRenglon())
                {
                    string nombreCelda = "CELLPIEAGRUPADORPERIODOPORCENTAJEVACIO";
                    XRTableCell cellTotalRenglon = this.CreaCeldaValoresPorPeriodo(RowPorcentajesPorAgrupador, nombreCelda, true);
                    cellTotalRenglon.Text = " ";
                }
            }
        }

        /// <summary>
        /// Cache for the group footer row that holds amount cells. It stays null until the property
        /// is first read.
        /// </summary>
        XRTableRow rowImportesPorAgrupador = null;

        /// <summary>
        /// Created on first read and appended to the group footer table, then reused by later
        /// reads. The order in which this property and RowPorcentajesPorAgrupador are first read
        /// decides their row order in the footer.
        /// </summary>
        XRTableRow RowImportesPorAgrupador
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get
            {
                // The null check is what makes later reads return the same row instead of adding
                // another.
                if (this.rowImportesPorAgrupador == null)
                {
                    var tbl = ObtenerTablaPieDeAgrupador();
                    this.rowImportesPorAgrupador = new XRTableRow();
                    tbl.Rows.Add(this.rowImportesPorAgrupador);
                }
                return this.rowImportesPorAgrupador;
            }
        }

        /// <summary>
        /// Cache for the group footer row that holds percentage cells. It also stays null until
        /// first read.
        /// </summary>
        XRTableRow rowPorcentajesPorAgrupador = null;

        /// <summary>
        /// Same lazy pattern as RowImportesPorAgrupador, on the same group footer table.
        /// </summary>
        XRTableRow RowPorcentajesPorAgrupador
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get
            {
                if (this.rowPorcentajesPorAgrupador == null)
                {
                    var tbl = ObtenerTablaPieDeAgrupador();
                    this.rowPorcentajesPorAgrupador = new XRTableRow();
                    tbl.Rows.Add(this.rowPorcentajesPorAgrupador);
                }
                return this.rowPorcentajesPorAgrupador;
            }
        }

        /// <summary>
        /// The group footer is looked up by band kind each time through the shared tag service;
        /// nothing is cached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private XRTable ObtenerTablaPieDeAgrupador()
        {
            Band grouFooterBand = this.reporte.Bands[BandKind.GroupFooter];
            return serviceManejoDeTags.ObtenerContenedor(grouFooterBand);
        }

        /// <summary>
        /// Appends up to three rows to the nested detail table: quantity (for the Cantidades or
        /// PersonalIndirecto flag), amount, and percentage. Each row holds a period-value cell and,
        /// when DebeImprimirSumasPorRenglon is true, a total cell. The total cell is bound only
        /// when that row's own total option is on; otherwise it stays blank so the columns line up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private void procesarCantidadesPorPeriodoDetalle(XRTable table, string prefijoBanda )
        {
            //Procesa el row de Cantidad en cada periodo
            if (((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.Cantidades) != 0
                || ((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PersonalIndirecto) !=
                0)
            {
                // Row names join the prefix and the kind, e.g. "tableRowDetalleCantidad".
                XRTableRow tableRowCantidad = new XRTableRow();
                table.Controls.Add(tableRowCantidad);
                tableRowCantidad.Name = prefijoBanda + "Cantidad";

                //Crea la celda y le asigna el valor CantidadPeriodo
                XRTableCell cell1 = this.CreaCeldaValoresPorPeriodo(tableRowCantidad);
                // Budget reports use the budget quantity decimals, and every other report type
                // uses the matrix quantity decimals.
                if (this.opcionesDeReporte.TipoDeReportePO == TipoDeReportePO.Presupuesto)
                {
                    cell1.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".CantidadPeriodo",
                                           FormatoDecimales("cantidadesPresupuesto"));
                }
                else
                {
                    cell1.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".CantidadPeriodo",
                                           FormatoDecimales("cantidades"));
                }

                //Si está activado el parámetro "Totales por renglón" y el checkbox "cantidades" crea la celda y asigna el valor
                //SubTotalCantidad.
                XRTableCell cell3 = null;
                if (this.DebeImprimirSumasPorRenglon())
                {
                    cell3 = this.CreaCeldaValoresPorPeriodo(tableRowCantidad);
                }

                // The null check matters here. Personas or Cantidades totals can be on while
                // DebeImprimirSumasPorRenglon is false, because the matching distribution flag is
                // missing, and then no total cell exists.
                if (cell3 != null && (this.opcionesDeReporte.TotalesPorRenglonCantidades || this.opcionesDeReporte.TotalesPorRenglonPersonas))
                {
                    if (this.opcionesDeReporte.TotalesPorRenglonPersonas)
                    {
                        // Personas takes priority over every report type, including Presupuesto.
                        // This binding and the ones below run only when cell3 was created, that
                        // is, when DebeImprimirSumasPorRenglon is true.
                        cell3.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".Personas",
                                               FormatoDecimales("cantidades"));
                    }
                        else if (this.opcionesDeReporte.TipoDeReportePO == TipoDeReportePO.PersonalEnIndirectos)
                        {
                            // Indirect-staff reports show days worked as the row total.
                            cell3.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".Jornadas",
                                               FormatoDecimales("cantidades"));
                        }
                        else if (this.opcionesDeReporte.TipoDeReportePO == TipoDeReportePO.Presupuesto)
                        {
                            // Budget reports show the programmed quantity with budget decimals.
                            cell3.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".CantidadProgramada",
                                               FormatoDecimales("cantidadesPresupuesto"));
                        }
                        else
                        {
                            // Any other report type falls back to the row's Cantidad.
                            cell3.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".Cantidad",
                                               FormatoDecimales("cantidades"));
                        }
                }
            }

            //Procesa el row de Monto en cada periodo
            if (((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.Importes) != 0)
            {
                // Added after the quantity row, so when both flags are on the order is quantity,
                // then amount.
                XRTableRow tableRowMonto = new XRTableRow();
                table.Controls.Add(tableRowMonto);
                tableRowMonto.Name = prefijoBanda + "Monto";

                //Crea la celda y le asigna el valor MontoPeriodo
                XRTableCell cell1Monto = this.CreaCeldaValoresPorPeriodo(tableRowMonto);
                cell1Monto.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".ImportePeriodo",
                                            FormatoDecimales("importes"));

                //Si está activado el parámetro "Totales por renglón" crea la celda y asigna el valor SubTotalMonto.
                XRTableCell cell3Monto = null;
                // Inside this branch the Importes flag is set. So when TotalesPorRenglonMontos is
                // on, DebeImprimirSumasPorRenglon is true and cell3Monto is not null when it is
                // bound below.
                if (this.DebeImprimirSumasPorRenglon())
                {
                    cell3Monto = this.CreaCeldaValoresPorPeriodo(tableRowMonto);
                }

                // Budget reports total the programmed amount; every other report type totals
                // Importe.
                if (this.opcionesDeReporte.TotalesPorRenglonMontos)
                {
                    if (this.opcionesDeReporte.TipoDeReportePO == TipoDeReportePO.Presupuesto)
                    {
                        cell3Monto.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".TotalProgramado",
                                               FormatoDecimales("importes"));
                    }
                    else
                    {
                        cell3Monto.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".Importe",
                                               FormatoDecimales("importes"));
                    }
                }
            }

            //Procesa el row de Porcentaje en cada periodo
            if (((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PorcentajeDelCosto) !=
                0
                || ((int) this.opcionesDeReporte.TipoDeDistribucion & (int) TipoDeDistribucionEnGantt.PorcentajeDelAvance)
                != 0)
            {
                // Always the last row when present. The cost and progress flags share it.
                XRTableRow tableRowPorcentaje = new XRTableRow();
                table.Controls.Add(tableRowPorcentaje);
                tableRowPorcentaje.Name = prefijoBanda + "Porcentaje";

                //Crea la celda y le asigna el valor PorcentajePeriodo
                XRTableCell cell1Porcentaje = this.CreaCeldaValoresPorPeriodo(tableRowPorcentaje);
                cell1Porcentaje.DataBindings.Add("Text", reporte.DataSource, reporte.DataMember + ".PorcentajePeriodo",
                                                 FormatoDecimales("porcentajes"));

                //Si está activado el parámetro "Totales por renglón" crea la celda y asigna el valor SubTotalPorcentaje.
                XRTableCell cell3Porcentaje = null;
                if (this.DebeImprimirSumasPorRenglon())
                {
                    cell3Porcentaje = this.CreaCeldaValoresPorPeriodo(tableRowPorcentaje);
                }

                // As with amounts, either percentage flag plus TotalesPorRenglonPorcentajes makes
                // DebeImprimirSumasPorRenglon true, so cell3Porcentaje exists here.
                if (this.opcionesDeReporte.TotalesPorRenglonPorcentajes)
                {
                    cell3Porcentaje.DataBindings.Add("Text", reporte.DataSource,
                                                     reporte.DataMember + ".PorcentajeReporte",
                                                     FormatoDecimales("porcentajes"));
                }
            }
        } //Fin procesarCantidadesPorPeriodoDetalle

        /// <summary>
        /// Unnamed, non-bold period cell. It is used for detail and header rows whose cells need no
        /// lookup name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private XRTableCell CreaCeldaValoresPorPeriodo(XRTableRow tableRow)
        {
            return this.CreaCeldaValoresPorPeriodo(tableRow, null, false);
        }

        /// <summary>
        /// Creates a data cell, names it only when a name is given, appends it to the row, and
        /// gives it the standard period width. The cell is right-aligned and uses the detail font,
        /// in bold when asked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private XRTableCell CreaCeldaValoresPorPeriodo(XRTableRow tableRow, string name, bool bold)
        {
            //Obtiene la celda de detalle y le asigna sus características 
            XRTableCell cellDato = this.servicioTraduccion.CreaCeldaDeDatos();
            if (!string.IsNullOrEmpty(name))
            {
                cellDato.Name = name;
            }

            //Agrega la celda al row en cuestión
            tableRow.Cells.Add(cellDato);

            // Width is widthBarra scaled by 2.48 and truncated, plus the horizontal padding. With
            // AnchoPeriodo 20 that is 49 plus the padding. Every period cell gets the same width,
            // which keeps the nested tables and footers aligned.
            cellDato.Width = (int) (widthBarra*2.48) + cellDato.Padding.Left + cellDato.Padding.Right;
            cellDato.TextAlignment = TextAlignment.MiddleRight;

            // The detail font is looked up again for every cell.
            Font font = ObtenerFontFromDetail();
            if (bold)
            {
                // A new bold font is made from the same family and size; the detail cell's font
                // itself is not changed.
                font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
            }
            cellDato.Font = font;

            return cellDato;
        }

        #region Métodos relacionados con la traducción de tags genéricos que particularizan la costumiación de este reporte

        /// <summary>
        /// Runs lcProcesaTagEspecial over the tagged controls of the detail band so that percentage
        /// share columns use the configured decimals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ProcesaTagEspeciales()
        {
            this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail],
                lcProcesaTagEspecial);
        }

        /// <summary>
        /// Definie un formato de acuerdo al tag específicado
        /// </summary>
        /// <param name="tag">Nombre que indica si el formato a definir es de cantidades, montos o porcentajes</param>
        /// <returns>Formato de decimales según el tipo de valor</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatoDecimales(string tag)
        {
            // Tags not listed, including null, fall through to two-decimal number format.
            switch (tag)
            {
                case "cantidades":
                    // Example: CantidadesEnMatrices = 3 gives "{0:n3}".
                    return "{0:n" + this.decInfo.CantidadesEnMatrices + "}";
                case "cantidadesPresupuesto":
                    return "{0:n" + this.decInfo.CantidadesEnPresupuesto + "}";
                case "costos":
                case "precios":
                case "importes":
                    // Costs, prices and amounts all share the currency format with decInfo.Costos
                    // decimals.
                    return "{0:c" + this.decInfo.Costos + "}";
                case "porcentajes":
                    return "{0:p" + this.decInfo.Porcentajes + "}";
                case "fijo6":
                    // Always six decimals, whatever decInfo holds.
                    return "{0:n" + 6 + "}";
            }
            return "{0:n2}";
        } //Termina FormatoDecimales

        //Codifica metodo para realizar acción de sustituyeTags
        //LambdaCode
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lcProcesaTagEspecial(XRControl control, XRBinding binding)
        {
            // Stays null when the member has no dot, and then nothing is changed.
            string columna = null;
            // Splits at the first dot. Only a member like "X.PorcentajeParticipacion" matches
            // below; for "A.B.PorcentajeParticipacion" the column text is
            // "B.PorcentajeParticipacion".
            int intNivel = binding.DataMember.IndexOf('.');
            //Este evento esperaba 1 punto pero ya que se paso a otros reportes se paso a esta expresión.
            if (intNivel >= 0)
            {
                columna = binding.DataMember.Substring(intNivel + 1);
            }

            // Exact, case-sensitive comparison, unlike the upper-cased checks in the WBS methods.
            if (columna == "PorcentajeParticipacion")
            {
                string formatoDeCelda = "{0:p" + this.decInfo.Porcentajes + "}";

                // Keeps the property, source and member and changes only the format. With
                // Porcentajes = 2, a value of 0.1234 prints as about 12.34 percent.
                XRBinding bind = new XRBinding(binding.PropertyName, binding.DataSource, binding.DataMember, formatoDeCelda);

                // The old binding is removed before the new one is added, so the control holds
                // only one binding for the property.
                control.DataBindings.Remove(binding);
                control.DataBindings.Add(bind);
            }
        }
        #endregion
    } // Termina ServicioReportes
} // Fin de Arch
