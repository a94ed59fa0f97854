/*
 * Builds the runtime layout of a budget report on DevExpress XtraReports tables. Starting from the
 * tagged cells of the Detail band, it adds aligned cells to the group header and, when totals go
 * at the foot of each group, to the group footer; it then appends summary rows to the report
 * footer and optional page-total rows to the page footer. ProcesaReporteConOpcionesPresupuesto is
 * the entry point: it creates the shared tag helper the other builders use, opens each table with
 * BeginInit and closes it with AdjustSize and EndInit in a finally block. Report footer rows are
 * appended in call order, each gated by the dialog options: subtotal, one row per printed overhead
 * plus a subtotal with overheads, materials, tax and grand total. Column names such as Total,
 * TotalMonedaNacional and TotalMonedaExtranjera decide which data member each new cell is bound
 * to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using JalreRex.Commons;
using JalreRex.Commons.Services;
using JalreRex.Commons.Services.Reporting.Custom;

using JalreRex.Dao;
using JalreRex.Presentation;

using Jalrerex.Commons.Services.VisualReporting;

using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;

using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.ReportesSistema;
using Opus.Commons;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Holds the report, dialog options, translation service, decimal settings and column lists for
    /// one layout build; the tag helper in serviceManejoDeTags is added by
    /// ProcesaReporteConOpcionesPresupuesto and read by the footer, in-words and page-total
    /// methods.
    /// </summary>
    public class ServicioReportesSistemaPresupuesto
    {
        #region Fields
        /// <summary>
        /// The report whose bands are rewritten; its Detail band is the template that every new
        /// header, footer and summary row is aligned to.
        /// </summary>
        private ReportePresupuestoSistema reporte;
        /// <summary>
        /// Dialog choices that decide which rows are built: totals position, sheet and report
        /// totals, tax and its kind, overheads, and amounts in words.
        /// </summary>
        private OpcionesReporteTipoPresupuestoBase opDialogoPresupuesto;
        /// <summary>
        /// Gives the view presentation used for the tag helper and column captions, plus the detail
        /// and page footer tables and new data cells.
        /// </summary>
        private ServicioTraduccionVistaAReporte servicioTraduccion;
        /// <summary>
        /// Number of decimals per kind of value; each count is glued to a format prefix, so Costos
        /// = 2 yields the mask "!n2", and Porcentajes = 2 yields "{0:p2}" or "n2".
        /// </summary>
        private CalculosDecimalesInfo decInfo;

        //Lista de columnas a las cuales se les pondrá valor en letra (unitarios)
        private List<string> ColumnasPUEnLetra = new List<string>
        {
            "PrecioUnitario",
            "PrecioUnitarioMonedaNacional",
            "PrecioUnitarioMonedaExtranjera",
        };
        //Lista de columnas a las cuales se les pondrá valor en letra (totales)
        private List<string> ColumnasTotalEnLetra = new List<string>
        {
            "Total",
            "TotalMonedaNacional",
            "TotalMonedaExtranjera"
        };

        //Nombre de columnas con las cuales se obtendrá el valor del impuesto desde los datos extra del reporte
        public static Dictionary<string, string> columnasImpuestoReporte = new Dictionary<string, string>
        {
            {"Total","DatosReportePresupuestoExtras.ImporteImpuesto"},
            {"TotalMonedaNacional","DatosReportePresupuestoExtras.ImporteImpuestoMN"},
            {"TotalMonedaExtranjera","DatosReportePresupuestoExtras.ImporteImpuestoME"},
        };
        //Nombre de columnas con las cuales se obtendrá el total del presupuesto
        public static Dictionary<string, string> columnasTotalesReporte = new Dictionary<string, string>
        {
            {"Total","DatosReportePresupuestoExtras.TotalPresupuesto"},
            {"TotalMonedaNacional","DatosReportePresupuestoExtras.TotalPresupuestoMN"},
            {"TotalMonedaExtranjera","DatosReportePresupuestoExtras.TotalPresupuestoME"}
        };

        //Nombre de columnas con las cuales se obtendrá el totar de materiales del presupuesto
        public static Dictionary<string, string> columnasImporteMaterialesReporte = new Dictionary<string, string>
        {
            {"Total","DatosReportePresupuestoExtras.ImporteMateriales"},
            {"TotalMonedaNacional","DatosReportePresupuestoExtras.ImporteMaterialesMn"},
            {"TotalMonedaExtranjera","DatosReportePresupuestoExtras.ImporteMaterialesMe"},
        };

        /// <summary>
        /// Created anew at the start of ProcesaReporteConOpcionesPresupuesto and null before then,
        /// so methods that use it, including the public CreaEtiquetasTotalesPorHoja, rely on that
        /// method having set it.
        /// </summary>
        ServicioManejoDeTags<ReportTelrovikBase> serviceManejoDeTags;

        /// <summary>
        /// Caller-supplied names of total columns, matched against a detail tag ignoring case;
        /// matching columns get a footer cell bound to the parent row, or a masked header total.
        /// </summary>
        private List<string> columnasTotalesAgrupador;
        /// <summary>
        /// Caller-supplied names of price columns, matched ignoring case; at group foot they only
        /// show in the footer when CantidadesEnAgrupadores is set.
        /// </summary>
        private List<string> columnasPreciosAgrupador;
        #endregion

        /// <summary>
        /// Only stores the arguments; nothing is checked here, and the tag helper is not built
        /// until ProcesaReporteConOpcionesPresupuesto runs.
        /// </summary>
        public ServicioReportesSistemaPresupuesto(ReportePresupuestoSistema reporte, OpcionesReporteTipoPresupuestoBase opcionesDeDialogo, ServicioTraduccionVistaAReporte servicioTraduccionVista, CalculosDecimalesInfo decimalesInfo, List<string> columnasTotalesAgrupador, List<string> columnasPreciosAgrupador)
        {
            this.reporte = reporte;
            this.opDialogoPresupuesto = opcionesDeDialogo;
            this.servicioTraduccion = servicioTraduccionVista;
            decInfo = decimalesInfo;
            this.columnasTotalesAgrupador = columnasTotalesAgrupador;
            this.columnasPreciosAgrupador = columnasPreciosAgrupador;
        }

        #region Private methods
        /// <summary>
        /// Construye el reporte con las opciones de impresión seleccionadas por el usuario
        /// </summary>
        public void ProcesaReporteConOpcionesPresupuesto()
        {
            // Counts the tagged detail controls visited and is appended to new cell names so each
            // is unique, e.g. control "celdaTotal" on the fourth visit (i = 3) gives
            // "celdaTotal3Group" and "celdaTotal3Footer".
            int i = 0;

            // Must exist before any builder below runs, since the footer, in-words and page-total
            // rows create, copy and rebind their cells through it.
            serviceManejoDeTags = new ServicioManejoDeTags<ReportTelrovikBase>(this.reporte, this.servicioTraduccion.ViewPresentation);

            // Masks are appended after a field name inside bracketed text, as in
            // "[Agrupador.Total!n2]" when Costos is 2.
            var maskCostos = "!n" + this.decInfo.Costos;
            var maskCantidades = "!n" + this.decInfo.CantidadesEnPresupuesto;
            // Used for the tax rate shown in the tax row label.
            var maskPorcentajes = "!n" + this.decInfo.Porcentajes;

            // The container table of each of these bands is fetched below; the group footer one is
            // only fetched when totals go at the foot of the group.
            Band bandGroupHeader = this.reporte.Bands[BandKind.GroupHeader];
            Band bandGroupFooter = this.reporte.Bands[BandKind.GroupFooter];
            Band bandDetail = this.reporte.Bands[BandKind.Detail];
            Band bandReportFooter = this.reporte.Bands[BandKind.ReportFooter];

            //Agrego tabla de GroupHeader (Agrupador)
            var tbGroupHeader = serviceManejoDeTags.ObtenerContenedor(bandGroupHeader);
            // Location returns a Point, which is a struct, so shifting Y on the copy has no effect
            // until it is assigned back; the table moves down 3 units.
            var ptGroupHeader = ((XRControl)tbGroupHeader).Location;
            ptGroupHeader.Y += 3;
            ((XRControl)tbGroupHeader).Location = new Point(ptGroupHeader.X, ptGroupHeader.Y);
            // Layout stays suspended until EndInit in the finally block, after all cells have been
            // added.
            tbGroupHeader.BeginInit();
            // A single new row receives one cell per tagged detail control, which keeps header
            // columns lined up with the detail columns.
            XRTableRow tbRowGroupHeader = new XRTableRow();
            tbGroupHeader.Rows.Add(tbRowGroupHeader);
            tbRowGroupHeader.Name = "tbRow" + bandGroupHeader.Name;

            //Agrego Tabla de GroupFooter (Total Agrupador)
            XRTableRow tbRowGroupFooter = new XRTableRow();
            // Stays null when totals are not at the group foot; the finally block checks for that
            // before ending its init.
            XRTable tbGroupFooter = null;
            if (opDialogoPresupuesto.PosicionDeTotales == PosicionTotales.AlPieDeAgrupador)
            {
                tbGroupFooter = serviceManejoDeTags.ObtenerContenedor(bandGroupFooter);
                var ptTotalAgrupador = ((XRControl)tbGroupFooter).Location;
                ptTotalAgrupador.Y += 3;
                ((XRControl)tbGroupFooter).Location = new Point(ptTotalAgrupador.X, ptTotalAgrupador.Y);
                tbGroupFooter.BeginInit();
                tbGroupFooter.Rows.Add(tbRowGroupFooter);
                tbRowGroupFooter.Name = "tbRow" + bandGroupFooter.Name;
            }
            //Tabla de Detail (Conceptos)
            XRTable tbDetail = serviceManejoDeTags.ObtenerContenedor(bandDetail);
            var ptDetail = ((XRControl)tbDetail).Location;
            ptDetail.Y += 3;
            ((XRControl)tbDetail).Location = new Point(ptDetail.X, ptDetail.Y);
            // Kept open until the finally block because ProcesaLetra may add rows to it during the
            // callback.
            tbDetail.BeginInit();

            //Tabla de ReportFooter (Total grupo)
            XRTable tbReportFooter = serviceManejoDeTags.ObtenerContenedor(bandReportFooter);
            tbReportFooter.BeginInit();

            // The finally block ends the init of all open tables even if building a row throws.
            try
            {
                // Page totals go to the page footer table, not the report footer, so running this
                // first does not change the footer row order.
                if (opDialogoPresupuesto.TotalizarPorHoja)
                {
                    this.CreaEtiquetasTotalesPorHoja();
                }

                // Its label reads SUBTOTAL when an overhead or tax row will follow and IMPORTE
                // TOTAL otherwise.
                if (opDialogoPresupuesto.TotalizarReporte)
                {
                    //Subtotal de Presupuesto
                    this.ProcesarSubtotalDePresupuesto(tbReportFooter, maskCostos);
                }

                //Si los precios son con sobrecostos, los imprimimos despues del subtotal
                if (opDialogoPresupuesto.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitario)
                {
                    //Mostramos los sobrecostos
                    this.ProcesarSobrecostos(tbReportFooter, maskCostos);
                }

                //Procesamos si se va a imprimir impuesto y es por materiales
                if (opDialogoPresupuesto.ImprimirImpuesto && opDialogoPresupuesto.ImpuestoTipo == TipoImpuesto.Materiales)
                {
                    // Only the materials amount is shown here; the tax row added next uses the
                    // tax-specific extras columns.
                    this.ProcesarSubtotalDeMateriales(tbReportFooter, maskCostos);
                }

                //Procesamos si se va a imprimir impuesto
                if (opDialogoPresupuesto.ImprimirImpuesto)
                {
                    this.ProcesarImpuesto(tbReportFooter, maskPorcentajes, maskCostos);
                }

                // Same condition the subtotal row uses to choose its label, so when no total row
                // is added the subtotal row already carries the total wording.
                if (opDialogoPresupuesto.TotalizarReporte)
                {
                    //Solo imprimimos total, si va a precios con sobrecostos o si se va a imprimir impuesto
                    if((opDialogoPresupuesto.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitario) || (opDialogoPresupuesto.ImprimirImpuesto))
                    {
                        //Total de Presupuesto
                        this.ProcesarTotalDePresupuesto(tbReportFooter, maskCostos);
                    }
                }

                // The callback is passed each tagged control of the Detail band with its binding;
                // every branch makes one header-row call and, at group foot, one footer-row call,
                // so header, footer and detail keep the same column layout.
                this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail], (c, b) =>
                {
                    string dataMember = null;
                    // The data member is split at the first dot, so "Concepto.Total" gives
                    // "Total". If there is no dot, dataMember stays null; the equality checks
                    // below are then false, and the "ADU_" check is skipped.
                    int index = b.DataMember.IndexOf('.');
                    if (index >= 0)
                        dataMember = b.DataMember.Substring(index + 1);

                    // Rebinds the detail cell with a percent format, e.g. Porcentajes = 2 gives
                    // "{0:p2}", which scales by 100 so 0.1234 shows as 12.34 with the culture's
                    // percent sign; the parent row's share goes to the footer at group foot,
                    // otherwise to the header.
                    if (dataMember == "PorcentajeParticipacion")
                    {
                        string mascaraPorcentajeParticipacion = "{0:p" + decInfo.Porcentajes + "}";
                        var bindNuevo = new XRBinding(b.PropertyName, b.DataSource, b.DataMember, mascaraPorcentajeParticipacion);
                        // The old binding is removed before the formatted one is added so the
                        // property keeps a single binding.
                        c.DataBindings.Remove(b);
                        c.DataBindings.Add(bindNuevo);

                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            // A blank header cell holds the column's place when the value goes to
                            // the footer.
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupHeader, c.Name + i + "Group");

                            var celdaAbajo = this.serviceManejoDeTags.CreaCeldaEnRow(tbRowGroupFooter, c, "", c.Name + i + "Footer", true);
                            celdaAbajo.DataBindings.Add(new XRBinding("Text", b.DataSource, "Concepto.RenglonPadre.PorcentajeParticipacion", mascaraPorcentajeParticipacion));
                        }
                        else
                        {
                            var celdaArriba = this.serviceManejoDeTags.CreaCeldaEnRow(tbRowGroupHeader, c, "", c.Name + i + "Group", true);
                            celdaArriba.DataBindings.Add(new XRBinding("Text", b.DataSource, "Concepto.RenglonPadre.PorcentajeParticipacion", mascaraPorcentajeParticipacion));
                        }
                    }
                    else if (dataMember == "ClaveDeRenglon")
                    {
                        // The header shows the group's key; at group foot the footer gets a blank
                        // cell in this column.
                        this.serviceManejoDeTags.CreaTableCellEnRow(c, "[Agrupador.ClaveDeRenglon]", tbRowGroupHeader, c.Name + i + "Group");

                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupFooter, c.Name + i + "Footer");
                        }
                    }
                    else if (dataMember == "Descripcion")
                    {
                        this.serviceManejoDeTags.CreaTableCellEnRow(c, "[Agrupador.Descripcion]", tbRowGroupHeader, c.Name + i + "Group");

                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            // The footer labels the group total with the group's own description.
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "IMPORTE DE [Agrupador.Descripcion]", tbRowGroupFooter, c.Name + i + "Footer");
                        }
                    }
                    else if (dataMember == "Unidad")
                    {
                        // At group foot, units show in the footer, bound to the parent row, only
                        // when CantidadesEnAgrupadores is set; otherwise the footer cell is blank.
                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupHeader, c.Name + i + "Group");

                            if (opDialogoPresupuesto.CantidadesEnAgrupadores)
                            {
                                this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(c, "Concepto.RenglonPadre." + dataMember, tbRowGroupFooter, c.Name + i + "Footer", true);
                            }
                            else
                            {
                                this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupFooter, c.Name + i + "Footer");
                            }
                        }
                        else
                        {
                            // With totals not at the group foot, the header shows the group's unit
                            // as bracketed text with no mask.
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "[Agrupador." + dataMember + "]", tbRowGroupHeader, c.Name + i + "Group");
                        }
                    }
                    else if (dataMember == "Cantidad" || dataMember == "CantidadExtra")
                    {
                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupHeader, c.Name + i + "Group");

                            if (opDialogoPresupuesto.CantidadesEnAgrupadores)
                            {
                                this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(c, "Concepto.RenglonPadre." + dataMember, tbRowGroupFooter, c.Name + i + "Footer", true);
                            }
                            else
                            {
                                this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupFooter, c.Name + i + "Footer");
                            }
                        }
                        else
                        {
                            // Quantities take the quantity mask, e.g. "[Agrupador.Cantidad!n3]"
                            // when CantidadesEnPresupuesto is 3.
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "[Agrupador." + dataMember + maskCantidades + "]", tbRowGroupHeader, c.Name + i + "Group");
                        }
                    }
                    else if (dataMember != null && dataMember.Contains("ADU_"))
                    {
                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupHeader, c.Name + i + "Group");

                            var celdaAbajo = this.serviceManejoDeTags.CreaCeldaEnRow(tbRowGroupFooter, c, "", c.Name + i + "Footer", true);
                            celdaAbajo.DataBindings.Add(new XRBinding("Text", b.DataSource, "Concepto.RenglonPadre." + dataMember));
                        }
                        else
                        {
                            var celdaArriba = this.serviceManejoDeTags.CreaCeldaEnRow(tbRowGroupHeader, c, "", c.Name + i + "Group", true);
                            celdaArriba.DataBindings.Add(new XRBinding("Text", b.DataSource, "Concepto.RenglonPadre." + dataMember));
                        }
                    }
                    else if (this.columnasPreciosAgrupador.Contains(dataMember, StringComparer.OrdinalIgnoreCase))
                    {
                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupHeader, c.Name + i + "Group");

                            if (opDialogoPresupuesto.CantidadesEnAgrupadores)
                            {
                                this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(c, "Concepto.RenglonPadre." + dataMember, tbRowGroupFooter, c.Name + i + "Footer", true);
                            }
                            else
                            {
                                this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupFooter, c.Name + i + "Footer");
                            }
                        }
                        else
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "[Agrupador." + dataMember + maskCostos + "]", tbRowGroupHeader, c.Name + i + "Group");
                        }
                    }
                    else if (this.columnasTotalesAgrupador.Contains(dataMember, StringComparer.OrdinalIgnoreCase))
                    {
                        // Unlike prices, totals always get a footer cell bound to the parent row
                        // at group foot, whatever CantidadesEnAgrupadores says.
                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupHeader, c.Name + i + "Group");
                            this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(c, "Concepto.RenglonPadre." + dataMember, tbRowGroupFooter, c.Name + i + "Footer", true);
                        }
                        else
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "[Agrupador." + dataMember + maskCostos + "]", tbRowGroupHeader, c.Name + i + "Group");
                        }
                    }
                    else
                    {
                        this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupHeader, c.Name + i + "Group");

                        if (opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                        {
                            this.serviceManejoDeTags.CreaTableCellEnRow(c, "", tbRowGroupFooter, c.Name + i + "Footer");
                        }
                    }

                    //Procesa Precio con letra en otro renglon
                    if (opDialogoPresupuesto.PrecioConLetraEnOtroRenglon && ColumnasPUEnLetra.Contains(dataMember))
                    {
                        this.ProcesaLetra(tbDetail, c.Font, false, false, b.DataMember, dataMember, false);
                    }

                    if (opDialogoPresupuesto.ImporteConLetra && ColumnasTotalEnLetra.Contains(dataMember))
                    {
                        this.ProcesaLetra(tbDetail, c.Font, false, false, b.DataMember, dataMember, false);
                    }

                    // Only at group foot, where tbGroupFooter is not null; the in-words row is
                    // bound to the parent row's total and printed bold.
                    if (opDialogoPresupuesto.TotalDeCapituloConLetra && ColumnasTotalEnLetra.Contains(dataMember) && opDialogoPresupuesto.PosicionDeTotales == Opus.Planet.AdministradorReportes.Reportes.PosicionTotales.AlPieDeAgrupador)
                    {
                        this.ProcesaLetra(tbGroupFooter, c.Font, false, true, "Concepto.RenglonPadre." + dataMember, dataMember, false);
                    }

                    // Incremented after every branch so the next control's cell names differ.
                    i++;
                });


            }
            finally
            {
                // AdjustSize runs before EndInit on each table so sizes follow the final set of
                // cells.
                tbGroupHeader.AdjustSize();
                tbGroupHeader.EndInit();

                // Skipped when totals are not at the group foot, since no group footer table was
                // fetched.
                if (tbGroupFooter != null)
                {
                    tbGroupFooter.AdjustSize();
                    tbGroupFooter.EndInit();
                }

                tbReportFooter.AdjustSize();
                tbReportFooter.EndInit();

                tbDetail.AdjustSize();
                tbDetail.EndInit();
            }
        }
        /// <summary>
        /// Procesa la letra para una unidad
        /// </summary>
        /// <param name="tb">Tabla de conceptos</param>
        /// <param name="font">Fuente</param>
        /// <param name="centrar">Centrado</param>
        /// <param name="bold">Negrita</param>
        /// <param name="valorInicial">Valor al cual se le va aplicar la sustitucion de valores con letra</param>
        /// <param name="fieldName">Valor que se va a sustituir en valorInicial</param>
        /// <param name="ImprimirEtiqueta">Imprimir etiqueta calculada</param>
        private void ProcesaLetra(XRTable tb, Font font, bool centrar, bool bold, string valorInicial, string fieldName, bool ImprimirEtiqueta)
        {

            //Creamos un renglon de cheques
            XRTableRow tbRowLetra = new XRTableRow();
            // The new row takes the font of the source column's control.
            tbRowLetra.Font = font;

            tb.Controls.Add(tbRowLetra);

            valorInicial = valorInicial.Replace(fieldName, fieldName);

            // Stays empty unless a caption is requested; every call in this class passes false, so
            // no caption is printed.
            string etiqueta = String.Empty;

            if (ImprimirEtiqueta)
            {
                etiqueta = this.ObtenerCaptionColumn(servicioTraduccion.ViewPresentation, fieldName) + ": ";
            }

            XRControl CeldaNueva;
            // The currency of the in-words text is chosen by field name, with "MonedaNacional"
            // tested first, e.g. "TotalMonedaExtranjera" goes to CrearLetraEnRowMe and plain
            // "Total" to CrearLetraEnRow.
            if (fieldName.Contains("MonedaNacional"))
            {
                CeldaNueva = this.serviceManejoDeTags.CrearLetraEnRowMn(tbRowLetra, centrar, bold, valorInicial, etiqueta);
            }
            else if (fieldName.Contains("MonedaExtranjera"))
            {
                CeldaNueva = this.serviceManejoDeTags.CrearLetraEnRowMe(tbRowLetra, centrar, bold, valorInicial, etiqueta);
            }
            else
            {
                CeldaNueva = this.serviceManejoDeTags.CrearLetraEnRow(tbRowLetra, centrar, bold, valorInicial, etiqueta);
            } 

            // When the helper returns a cell, its name joins the table name and the path with dots
            // turned into underscores, e.g. "Concepto.Total" gives the table name followed by
            // "Concepto_TotalLetra"; a null result names nothing.
            if (CeldaNueva != null)
            {
                CeldaNueva.Name = tb.Name + (valorInicial.Replace(".", "_")) + "Letra";
            }
        }
        /// <summary>
        /// Obtiene la etiqueta de la columna basandose en el nombre del campo
        /// </summary>
        /// <param name="controlPresentation">ControlPresentation donde se encuentra la columna</param>
        /// <param name="fieldName">Nombre del campo a buscar</param>
        /// <returns></returns>
        private string ObtenerCaptionColumn(ControlPresentation controlPresentation, string fieldName)
        {
            // Takes the first column whose FieldName matches exactly, case included; with no match
            // the caption is an empty string.
            var columna = controlPresentation.Columns.FirstOrDefault(c => c.FieldName == fieldName);

            if (columna != null)
            {
                return columna.HeaderCaption;
            }

            return string.Empty;
        }
        /// <summary>
        /// Procesa el total de subtotal de presupuesto
        /// </summary>
        /// <param name="tbReportFooter">Tabla principal del pie</param>
        /// <param name="maskCostos">Mascara a usar al mostrar implorte en texto</param>
        private void ProcesarSubtotalDePresupuesto(XRTable tbReportFooter, string maskCostos)
        {
            //Creamos un renglon para hacer las expresiones del total
            XRTableRow r = new XRTableRow();
            // The row is added before the callback fills it, so any in-words rows added during the
            // callback land after it.
            tbReportFooter.Rows.Add(r);

            //Etiqueta del total de la propuesta concepto
            this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail], (control, binding) =>
            {
                // With no dot, IndexOf returns -1 and Substring(0) keeps the whole member; with
                // several dots everything after the first one is kept, whereas the footer methods
                // using LastIndexOf keep only the last part.
                int index = binding.DataMember.IndexOf('.');
                string tag = binding.DataMember.Substring(index + 1);

                if (tag == "Descripcion")
                {
                    string totalizadorText;

                    // When no total row will follow, this row carries the total wording instead.
                    if ((opDialogoPresupuesto.PrecioDeConceptos == OpcionesReporteTipoPresupuestoBase.PrecioDeConcepto.PrecioUnitario) || (opDialogoPresupuesto.ImprimirImpuesto))
                    {
                        totalizadorText = @"SUBTOTAL DEL PRESUPUESTO";
                    }
                    else
                    {
                        totalizadorText = @"IMPORTE TOTAL DEL PRESUPUESTO";
                    }

                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, totalizadorText, null, true);
                }
                else if (this.columnasTotalesAgrupador.Contains(tag, StringComparer.OrdinalIgnoreCase))
                {
                    // Total columns are copied and rebound to the same name under
                    // DatosReportePresupuestoExtras, e.g. tag "Total" binds to
                    // "DatosReportePresupuestoExtras.Total".
                    this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(control, "DatosReportePresupuestoExtras." + tag, r, null, true);
                }
                else
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "");
                }

                // The tag must also be one of the three in-words total names; the in-words row is
                // printed bold.
                if (opDialogoPresupuesto.GranTotalConLetra && this.ColumnasTotalEnLetra.Contains(tag))
                {
                    this.ProcesaLetra(tbReportFooter, control.Font, false, true, "DatosReportePresupuestoExtras." + tag, tag, false);
                }
            });

            //Creamos un renglon en blanco para desplazar
            r = new XRTableRow();
            tbReportFooter.Rows.Add(r);
        }
        /// <summary>
        /// Procesa los sobrecostos del presupuesto
        /// </summary>
        /// <param name="tb">Tabla principal del pie</param>
        /// <param name="maskCostos">Mascara a usar al mostrar implorte en texto</param>
        private void ProcesarSobrecostos(XRTable tb, string maskCostos)
        {
            //Creamos un renglon para hacer las expresiones del total
            XRTableCell descripcionControl = null;
            // Maps each named value cell of the current overhead row to its overhead; it is
            // cleared per overhead, so it only lists cells of the row being built.
            Dictionary<string, ISobrecosto> controlesTotal = new Dictionary<string, ISobrecosto>();

            // Overheads are visited in the order the options give them, and only those marked
            // SeImprime get a row.
            foreach (ISobrecosto s in this.opDialogoPresupuesto.Sobrecostos)
            {
                if (s.SeImprime)
                {
                    controlesTotal.Clear();

                    XRTableRow r = new XRTableRow();
                    tb.Rows.Add(r);

                    this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail], (control, binding) =>
                    {
                        // LastIndexOf keeps only the text after the final dot, e.g.
                        // "Concepto.Total" gives "Total".
                        int index = binding.DataMember.LastIndexOf('.');
                        string tag = binding.DataMember.Substring(index + 1);

                        if (tag == "Descripcion")
                        {
                            // Captured as the anchor cell for
                            // ProcesarValorDePorcentajesDinamicamente.
                            descripcionControl = this.serviceManejoDeTags.CreaCeldaEnRow(r, control, s.Descripcion, null, true);
                        }
                        else if (tag == "Total")
                        {
                            // The cell is named after the overhead's expression name and the
                            // dictionary key equals that name, so the later pass can tell which
                            // cells to keep; the cast expects every overhead to implement
                            // IExpresionSobrecosto, and a second cell with the same key would make
                            // Add throw.
                            this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "", ((IExpresionSobrecosto)s).Nombre, true);
                            controlesTotal.Add(((IExpresionSobrecosto)s).Nombre, s);
                        }
                        else if (tag == "TotalMonedaNacional")
                        {
                            // National and foreign currency cells take the suffixes Mn and Me, so
                            // an overhead named X gives the keys X, XMn and XMe.
                            this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "", ((IExpresionSobrecosto)s).Nombre + "Mn", true);
                            controlesTotal.Add(((IExpresionSobrecosto)s).Nombre + "Mn", s);
                        }
                        else if (tag == "TotalMonedaExtranjera")
                        {
                            this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "", ((IExpresionSobrecosto)s).Nombre + "Me", true);
                            controlesTotal.Add(((IExpresionSobrecosto)s).Nombre + "Me", s);
                        }
                        else
                        {
                            this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "");
                        }
                    });

                    // Only once a description cell exists can the cells after it be replaced by
                    // the percentages table.
                    if (descripcionControl != null)
                    {
                        this.ProcesarValorDePorcentajesDinamicamente(r, descripcionControl, controlesTotal);
                    }
                }
            }

            //Creamos un renglon en blanco para desplazar
            XRTableRow row = new XRTableRow();
            // Added even when no overhead is printed; it is filled with a Subtotal label and the
            // subtotal including overheads in each currency.
            tb.Rows.Add(row);

            this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail], (control, binding) =>
            {
                int index = binding.DataMember.LastIndexOf('.');
                string tag = binding.DataMember.Substring(index + 1);

                if (tag == "Descripcion")
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(row, control, "Subtotal", null, true);
                }
                else if (tag == "Total")
                {
                    // Each currency total is copied from the detail cell and rebound to its own
                    // SubtotalConSobrecostos field in the extras.
                    this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(control, "DatosReportePresupuestoExtras.SubtotalConSobrecostos", row, null, true);
                }
                else if (tag == "TotalMonedaNacional")
                {
                    this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(control, "DatosReportePresupuestoExtras.SubtotalConSobrecostosMn", row, null, true);
                }
                else if (tag == "TotalMonedaExtranjera")
                {
                    this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(control, "DatosReportePresupuestoExtras.SubtotalConSobrecostosMe", row, null, true);
                }
                else
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(row, control, "");
                }
            });
        }
        /// <summary>
        /// Elimina todas las celdas siguientes a celdaPivote y genera una tabla que se alinea perfectamente con la celda
        /// </summary>
        /// <param name="r">XRTableRow en la que estan celdaPivote y todas las celdas a eliminar</param>
        /// <param name="celdaPivote">Celda que se debe tomar de party para generar la tabla</param>
        /// <param name="controlesTotal">Diccionario con los valores de los controles y los valores de sobrecostos(%)</param>
        private void ProcesarValorDePorcentajesDinamicamente(XRTableRow r, XRTableCell celdaPivote, Dictionary<string, ISobrecosto> controlesTotal)
        {
            // Becomes the cell right after the pivot; it is widened and receives the generated
            // percentages table.
            XRTableCell celdaActual = null;

            // Works on a snapshot list because cells are deleted from the row during the loop.
            foreach (var celda in r.AllControls<XRTableCell>().ToList())
            {
                // Cells before the pivot, and the pivot itself, are never changed.
                if (celda == celdaPivote)
                {
                    celdaActual = celda.NextCell;
                    continue;
                }

                // The cell directly after the pivot is skipped so that it is kept.
                if (celdaActual != null && celda != celdaActual)
                {
                    // With value cells known, cells are deleted until the first one named as a
                    // key, and celdaActual's width becomes that cell's left minus its own left;
                    // e.g. in Clave, Descripcion, Unidad, Cantidad, Total with Total named after
                    // the overhead, Cantidad is deleted and Unidad is widened toward Total.
                    if (controlesTotal.Values.Count > 0)
                    {
                        if (!controlesTotal.Keys.Contains(celda.Name))
                        {
                            r.DeleteCell(celda);
                            continue;
                        }

                        celdaActual.Width = celda.Left - celdaActual.Left;

                        break;
                    }
                    else
                    {
                        // With no value cells, every cell after celdaActual is deleted.
                        r.DeleteCell(celda);
                    }
                }
            }

            // Needs a cell after the pivot; with none, celdaActual is null here.
            GenerarTablaConPropiedadesConfigurables(celdaActual, controlesTotal);
            // The nested table's controls take the pivot cell's font so the percentages match the
            // description.
            foreach (var cont in celdaActual.AllControls<XRControl>())
            {
                cont.Font = celdaPivote.Font;
            }
        }

        /// <summary>
        /// Genera la tabla con la que se generara el total de Sobrecostos
        /// </summary>
        /// <param name="cellPadre">Celda en la que se insertara la nueva tabla</param>
        /// <param name="controlesTotal">Diccionario con los valores de los controles y los valores de sobrecostos(%)</param>
        private void GenerarTablaConPropiedadesConfigurables(XRTableCell cellPadre, Dictionary<string, ISobrecosto> controlesTotal)
        {
            // The outer table has one row with one right-aligned cell holding an inner table; the
            // inner table's single row gets one cell per dictionary entry, in enumeration order.
            var tbTotal = new XRTable();
            tbTotal.BeginInit();

            var tbCeldasValor = new XRTable();
            tbCeldasValor.BeginInit();

            try
            {
                XRTableRow row = new XRTableRow();
                tbTotal.Rows.Add(row);

                var celdaValor = CreaCeldaEnRow(row, "", true);
                celdaValor.Controls.Add(tbCeldasValor);

                XRTableRow rowHijo = new XRTableRow();
                tbCeldasValor.Rows.Add(rowHijo);

                foreach (var kvp in controlesTotal)
                {
                    // Formula-only overheads keep their slot with an empty cell, so the cells stay
                    // lined up with the value columns.
                    if (kvp.Value.Tipo == TipoSobrecosto.Solo_formula)
                    {
                        CreaCeldaEnRow(rowHijo, "", false);
                        continue;
                    }

                    // The key's suffix picks the value shown: the bare name uses ValorMo, Mn uses
                    // ValorMn and Me uses ValorMe; e.g. ValorMn 16.5 with Porcentajes 2 prints
                    // "16.50%" in a culture that uses a dot for decimals.
                    if (kvp.Key == ((IExpresionSobrecosto)kvp.Value).Nombre)
                    {
                        CreaCeldaEnRow(rowHijo, kvp.Value.ValorMo.ToString("n" + decInfo.Porcentajes) + "%", false);
                    }
                    else if (kvp.Key == ((IExpresionSobrecosto)kvp.Value).Nombre + "Mn")
                    {
                        CreaCeldaEnRow(rowHijo, kvp.Value.ValorMn.ToString("n" + decInfo.Porcentajes) + "%", false);
                    }
                    else if (kvp.Key == ((IExpresionSobrecosto)kvp.Value).Nombre + "Me")
                    {
                        CreaCeldaEnRow(rowHijo, kvp.Value.ValorMe.ToString("n" + decInfo.Porcentajes) + "%", false);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs even on failure, so whatever table was built is still placed in the cell
                // and given the cell's width.
                tbTotal.AdjustSize();

                cellPadre.Controls.Add(tbTotal);
                tbTotal.Width = cellPadre.Width;

                // Repito el mismo proceso, ya que asi se alinea igual en el caso de que la cellPadre.Top < 0 eso solo ocurre en algunos sobrecostos donde se deben de ir encimando
                tbCeldasValor.AdjustSize();
                tbCeldasValor.Width = cellPadre.Width;

                tbCeldasValor.EndInit();
                tbTotal.EndInit();
            }
        }
        /// <summary>
        /// Crea una celda en la fila proporcionada
        /// </summary>
        /// <param name="row"></param>
        private XRTableCell CreaCeldaEnRow(XRTableRow row, string etiqueta, bool esValor)
        {
            // The cell is created by the translation service; value cells are aligned top right,
            // labels keep their default alignment.
            XRTableCell celdaEtiqueta = servicioTraduccion.CreaCeldaDeDatos();
            celdaEtiqueta.Text = etiqueta;

            row.Controls.Add(celdaEtiqueta);

            if (esValor)
            {
                celdaEtiqueta.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            }

            return celdaEtiqueta;
        }
        /// <summary>
        /// Procesa el total de subtotal de materiales
        /// </summary>
        private void ProcesarSubtotalDeMateriales(XRTable tbReportFooter, string maskCostos)
        {
            // Added after the subtotal and overhead rows and before the tax row; it is only built
            // when tax is charged on materials.
            XRTableRow r = new XRTableRow();
            tbReportFooter.Rows.Add(r);

            this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail], (control, binding) =>
            {
                int index = binding.DataMember.LastIndexOf('.');
                string tag = binding.DataMember.Substring(index + 1);

                if (tag == "Descripcion")
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, @"IMPORTE DE MATERIALES", null, true);
                }
                else if (columnasImporteMaterialesReporte.Keys.Contains(tag, StringComparer.OrdinalIgnoreCase))
                {
                    this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(control, columnasImporteMaterialesReporte[tag], r, null, true);
                }
                else
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "");
                }
            });
        }

        /// <summary>
        /// Procesa el total de impuesto del presupuesto
        /// </summary>
        /// <param name="tbReportFooter">Tabla principal del pie</param>
        /// <param name="maskCostos">Mascara a usar al mostrar implorte en texto</param>
        private void ProcesarImpuesto(XRTable tbReportFooter, string maskPorcentajes, string maskCostos)
        {
            //Agregamos el impuesto
            XRTableRow r = new XRTableRow();
            tbReportFooter.Rows.Add(r);

            this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail], (control, binding) =>
            {
                int index = binding.DataMember.LastIndexOf('.');
                string tag = binding.DataMember.Substring(index + 1);

                if (tag == "Descripcion")
                {
                    // The label joins the report's tax name with the rate as bracketed text, e.g.
                    // with Porcentajes = 2 the rate part reads
                    // "([Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto!n2]%)".
                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, this.reporte.ImpuestoName + " ([Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto" + maskPorcentajes + "]%)", null, true);
                }
                else if (columnasImpuestoReporte.Keys.Contains(tag, StringComparer.OrdinalIgnoreCase))
                {
                    // Each currency total column is rebound to its tax amount, e.g.
                    // TotalMonedaNacional to DatosReportePresupuestoExtras.ImporteImpuestoMN.
                    this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(control, columnasImpuestoReporte[tag], r, null, true);
                }
                else
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "");
                }
            });
        }
        /// <summary>
        /// Procesa el ttoal de presupuesto
        /// </summary>
        /// <param name="tbReportFooter">Tabla principal del pie</param>
        /// <param name="maskCostos">Mascara a usar al mostrar implorte en texto</param>
        private void ProcesarTotalDePresupuesto(XRTable tbReportFooter, string maskCostos)
        {
            // The last footer row, added only when overheads or tax sit between it and the
            // subtotal.
            XRTableRow r = new XRTableRow();
            tbReportFooter.Rows.Add(r);

            this.reporte.ProcesaTagsEspeciales(this.reporte.Bands[BandKind.Detail], (control, binding) =>
            {
                int index = binding.DataMember.IndexOf('.');
                string tag = binding.DataMember.Substring(index + 1);

                if (tag == "Descripcion")
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, @"IMPORTE TOTAL DEL PRESUPUESTO", null, true);
                }
                else if (columnasTotalesReporte.Keys.Contains(tag, StringComparer.OrdinalIgnoreCase))
                {
                    // For example, tag "Total" is rebound to
                    // "DatosReportePresupuestoExtras.TotalPresupuesto".
                    this.serviceManejoDeTags.CopiaTableCellYCambiaBinding(control, columnasTotalesReporte[tag], r, null, true);
                }
                else
                {
                    this.serviceManejoDeTags.CreaCeldaEnRow(r, control, "");
                }

                // ColumnasTotalEnLetra holds the same three names as the keys of
                // columnasTotalesReporte, so the lookup below finds the tag whenever this check
                // passes; the in-words row is bold.
                if (opDialogoPresupuesto.GranTotalConLetra && ColumnasTotalEnLetra.Contains(tag))
                {
                    this.ProcesaLetra(tbReportFooter, control.Font, false, true, columnasTotalesReporte[tag], tag, false);
                }
            });
        }
        /// <summary>
        /// Crea las etiquetas y totales por pagina
        /// </summary>
        public void CreaEtiquetasTotalesPorHoja()
        {
            // Uses the page footer table from the translation service; its init is ended in the
            // finally block even on failure.
            XRTable tbFooter = this.servicioTraduccion.GetTableOfPageFooter();
            tbFooter.BeginInit();

            try
            {
                // Two rows, one for the amount on the current page and one for the running amount
                // up to it; both are added before the callback so each pass fills them side by
                // side.
                XRTableRow tbRowTotal = new XRTableRow();
                tbFooter.Controls.Add(tbRowTotal);

                XRTableRow tbRowAcumulado = new XRTableRow();
                tbFooter.Controls.Add(tbRowAcumulado);

                // Columns come from the first row of the translation service's detail table rather
                // than from the Detail band used elsewhere, so that row must exist.
                XRTableRow tbRowDetalle = this.servicioTraduccion.GetTableDetail().Rows[0];

                reporte.ProcesaTagsEspeciales(tbRowDetalle, (control, binding) =>
                {
                    int index = binding.DataMember.IndexOf('.');
                    string tag = binding.DataMember.Substring(index + 1);

                    if (tag == "Descripcion")
                    {
                        this.serviceManejoDeTags.CreaCeldaEnRow(tbRowTotal, control, "Importe en esta página", null, true);
                        this.serviceManejoDeTags.CreaCeldaEnRow(tbRowAcumulado, control, "Importe acumulado hasta esta página", null, true);
                    }
                    else if (ServicioReportesSistemaPresupuesto.columnasTotalesReporte.Keys.Contains(tag, StringComparer.OrdinalIgnoreCase))
                    {
                        // Only the three total columns get totals, each built from the detail
                        // binding, the first with "SUMA" and the second with "ASUMA".
                        this.serviceManejoDeTags.CreaTotalEnRow(tbRowTotal, control, binding, string.Empty, "SUMA");
                        this.serviceManejoDeTags.CreaTotalEnRow(tbRowAcumulado, control, binding, string.Empty, "ASUMA");
                    }
                    else
                    {
                        // Other columns get blank cells in both rows so they stay lined up with
                        // the detail columns.
                        this.serviceManejoDeTags.CreaCeldaEnRow(tbRowTotal, control, "");
                        this.serviceManejoDeTags.CreaCeldaEnRow(tbRowAcumulado, control, "");
                    }
                });
            }
            finally
            {
                tbFooter.AdjustSize();
                tbFooter.EndInit();
            }
        }

        #endregion
    }

}
