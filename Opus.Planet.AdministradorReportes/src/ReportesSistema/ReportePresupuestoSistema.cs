/*
 * Sets up a budget report on letter paper, chooses which budget rows to print from the configured
 * print range and the selected ids, and applies page-break, colour and row-format options.
 * Configuracion, and OidsList when rows are selected, must be set before the data is gathered,
 * because both the row query and the services created here read them. ObtenerRenglonesParaReporte
 * pulls rows inside an open workspace session and, for a selected range, adds the ids of rows
 * below and above the selection to OidsList itself. ProcesarWBS passes AfterFormatReport to the
 * WBS service as a callback, so band formatting follows the levels of the view's presentation
 * rows.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using JalreRex.Commons;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Presentation;
using Jalrerex.Windows.ProjectSession;
using Opus.BusinessComponents;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
	public class ReportePresupuestoSistema : ReportePresupuestoBase, IReporteSistema
	{
		/// <summary>
		/// The translation service must be a ServicioTraduccionVistaAReporte, or this cast throws
		/// InvalidCastException.
		/// </summary>
		protected JalreRex.Presentation.TreeControlPresentation ViewPresentation {
			get { return (JalreRex.Presentation.TreeControlPresentation)((ServicioTraduccionVistaAReporte)this.ServicioTraduccionBaseAReporte).ViewPresentation; }
		}

        private OpcionesReporteTipoPresupuestoBase configuracion;
        public OpcionesReporteTipoPresupuestoBase Configuracion {
            get { return configuracion; }
            set { configuracion = value; }
        }

        /// <summary>
        /// Ids of the selected budget rows; ObtenerRenglonesParaReporte adds ids to this same list,
        /// so the caller's list grows.
        /// </summary>
        private IList<int> oidsList;
        public IList<int> OidsList {
            get { return oidsList; }
            set { oidsList = value; }
        }

        public ReportePresupuestoSistema()
		{
			InitializeComponent();
			// Only this constructor sets letter size; the container constructor leaves the
			// designer's page settings.
			AsignaMedidasReporteCarta();
		}

		public ReportePresupuestoSistema(IContainer container)
		{
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            this.InitializeComponent();
		}
		
        public virtual void PreprocesaReporte()
        {
            CargaDatosDecimales();
            // Decimal data must be loaded first, because DecInfo is passed to the service here.
            ServicioReportesSistemaPresupuesto servicioReportes = new ServicioReportesSistemaPresupuesto(this, this.Configuracion, ((ServicioTraduccionVistaAReporte)this.ServicioTraduccionBaseAReporte), DecInfo, columnasTotalesAgrupador, columnasPreciosAgrupador);
            servicioReportes.ProcesaReporteConOpcionesPresupuesto();
        }

        public override bool PreparaReporte()
        {
            // The base result is ignored, and this method always returns true.
            base.PreparaReporte();

            // Every chapter footer after the first starts a new page; nothing happens when no band
            // has that name.
            if (this.Configuracion.SaltarHojaPorCapitulo)
            {
                Band band = this.Bands["AGRUPADORFOOTER_1"];
                if (band != null)
                    band.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            }

            // Monochrome printing is applied after the base preparation, so it acts on bands that
            // already exist.
            if(this.Configuracion.AplicarColor == ColorEnImpresion.Monocromatico)
                new ServicioManejoDeTags<ReporteModulo1Base>(this).AplicarMonocromatico();
            return true;
        }

        /// <summary>
        /// Hoja tamaño carta (8.5 x 11 pulgadas) en las unidades del reporte.
        /// </summary>
        private void AsignaMedidasReporteCarta()
        {
            PaperKind = System.Drawing.Printing.PaperKind.Letter;
            if (ReportUnit == ReportUnit.TenthsOfAMillimeter)
            {
                // In tenths of a millimetre, 8.5 in is 215.9 mm, which is 2159, and 11 in is 279.4
                // mm, which is 2794.
                PageWidth = 2159;
                PageHeight = 2794;
            }
            else
            {
                // Otherwise the values are taken as hundredths of an inch, so 8.5 in is 850 and 11
                // in is 1100.
                PageWidth = 850;
                PageHeight = 1100;
            }
        }

        protected override ServicioReportesPresupuesto CreaServicioReportesPresupuesto()
        {
            return new ServicioReportesPresupuestoSistema(this, datosReporte, DecInfo, columnasTotalesAgrupador, columnasPreciosAgrupador, Configuracion);
        }

        /// <summary>
        /// Returns two lists: the rows to print, and every gathered row including the parents that
        /// are kept for grouping.
        /// </summary>
        protected override ValueTuple<IList<RenglonDePresupuesto>, IList<RenglonDePresupuesto>> ObtenerRenglonesParaReporte()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                var systemRepo = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
                var renglonesConPadres = new List<RenglonDePresupuesto>();

                //Sin selecion de agrupadores
                if (Configuracion.RangoDeImpresion == RangoImpresion.Completo && Configuracion.ImprimirDesgloseDeAgrupadores == OpcionesReporteTipoPresupuestoBase.ImprimirDesgloseAgrupadores.SinImportar)
                {
                    // A complete range with no breakdown filter takes every row together with its
                    // parents.
                    renglonesConPadres = ObtenerRenglonesIncluyendoPadres().ToList();
                }
                else
                {
                    //Con seleccion de agrupadores
                    if (Configuracion.RangoDeImpresion == RangoImpresion.Seleccionado && Configuracion.ImprimirDesgloseDeAgrupadores == OpcionesReporteTipoPresupuestoBase.ImprimirDesgloseAgrupadores.SinImportar)
                    {
                        //Muestra todo por debajo de un agrupador seleccionado
                        foreach (var r in systemRepo.ObtenerIdsJerarquiaInferior(OidsList.ToArray()).ToList())
                            if (!OidsList.Contains(r.RenglonDePresupuestoId))
                                OidsList.Add(r.RenglonDePresupuestoId);

                        //Muestra padres por encima del seleccinado
                        foreach (var r in systemRepo.ObtenerIdsJerarquiaSuperior(OidsList.ToArray()).ToList())
                            if (!OidsList.Contains(r.RenglonDePresupuestoId))
                                OidsList.Add(r.RenglonDePresupuestoId);
                    }

                    //Obtiene los seleccionados y agrega con el padte mas arriba.
                    var renglonesSeleccionadosConHijos = ObtenerSeleccionados();


                    // Si no se selecciona el agrupador raiz, lo establece.
                    if (renglonesSeleccionadosConHijos.Any(r => r.Nivel == 0) && !renglonesSeleccionadosConHijos.Any(r => r.Tipo == TipoDeRenglonPresupuesto.Raiz))
                    {
                        // Agrego el raiz.
                        RenglonDePresupuesto raiz = renglonesSeleccionadosConHijos.FirstOrDefault(r => r.Nivel == 0);
                        // When a level-0 row is selected and no Raiz row is, the parent of the
                        // first level-0 row is added so the tree has a top.
                        if (raiz != null)
                            renglonesSeleccionadosConHijos.Add(raiz.RenglonPadre);
                    }

                    renglonesConPadres.AddRange(renglonesSeleccionadosConHijos);
                }

                // A Partida counts as printable only when no row in the gathered set is its child;
                // for example, a Partida with two Concepto rows under it is left out of the first
                // list.
                return (renglonesConPadres.Where(r => r.Tipo == TipoDeRenglonPresupuesto.Concepto || (r.Tipo == TipoDeRenglonPresupuesto.Partida && !ServicioReportesPresupuesto.ConceptoTieneHijos(renglonesConPadres, r))).ToList(), renglonesConPadres); // Imprimo los que sean conceptos o partidas sin hijos.
            }
        }

        /// <summary>
        /// Opens its own session and loads the rows, with their surcharges, for every id now in
        /// OidsList.
        /// </summary>
        protected virtual IList<RenglonDePresupuesto> ObtenerSeleccionados()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                return new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId).ObtenerRenglonesDePresupuestoConSobrecostosPorId(OidsList.ToArray());
            }
        }


        /// <summary>
        /// The callback runs per formatted band, and after that, in Tenue mode, the detail band
        /// takes the format of the first level-0 view row.
        /// </summary>
        protected override void ProcesarWBS(ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto> servicioWBS)
		{
			servicioWBS.ProcesaReporteConWBS(new AfterFormatReportDelegate(AfterFormatReport));
			if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Tenue)
			{
				var servicioManejoDeTags = new ServicioManejoDeTags<ReporteModulo1Base>(this);
				Band LastBand = Bands[BandKind.Detail];

				var fooRow = ViewPresentation.Rows.FirstOrDefault(r => r.Level == 0);
				if (fooRow != null)
				{
					servicioManejoDeTags.ProcesarFormatoRow(LastBand, fooRow, Configuracion.AplicarColor == ColorEnImpresion.FormatoDePresentacion);
				}
			}
		}

		/// <summary>
		/// For a band at level nivel, Tenue mode copies the format of the first view row at nivel +
		/// 1; for example, band level 0 uses the first level-1 row.
		/// </summary>
		private void AfterFormatReport(Band band, int nivel)
		{
			var servicioManejoDeTags = new ServicioManejoDeTags<ReporteModulo1Base>(this);
			if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Tenue)
			{
				var childRow = ViewPresentation.Rows.FirstOrDefault(r => (r.Level == nivel + 1));
				if (childRow != null)
				{
					// The last argument is true only when colour is set to follow the presentation
					// format.
					servicioManejoDeTags.ProcesarFormatoRow(band, childRow, Configuracion.AplicarColor == ColorEnImpresion.FormatoDePresentacion);
				}
			}
			else if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Fuerte && band is GroupBand)
			{
				// In Fuerte mode only group bands are made bold; detail bands are left unchanged.
				servicioManejoDeTags.ProcesaBoldRow(band);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cfPieDePreciosPersonalizado = new DevExpress.XtraReports.UI.CalculatedField();
			this.tblAgrupador = new DevExpress.XtraReports.UI.XRTable();
			this.tblPieDeAgrupador = new DevExpress.XtraReports.UI.XRTable();
			this.tblPieDeReporte = new DevExpress.XtraReports.UI.XRTable();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// cfPieDePreciosPersonalizado
			// 
			this.cfPieDePreciosPersonalizado.DataMember = "Concepto";
			this.cfPieDePreciosPersonalizado.Expression = "Iif([PieDePreciosPersonalizado]=1, \'Si\' , \'No\')";
			this.cfPieDePreciosPersonalizado.Name = "cfPieDePreciosPersonalizado";
			// 
			// tblAgrupador, tblPieDeAgrupador, tblPieDeReporte: the tables that the budget service fills
			// with the groups' rows, their totals and the report's totals
			// 
			this.tblAgrupador.Name = "tblAgrupador";
			this.EncabezadoDeAgrupador.Controls.Add(this.tblAgrupador);
			this.tblPieDeAgrupador.Name = "tblPieDeAgrupador";
			this.PieDeAgrupador.Controls.Add(this.tblPieDeAgrupador);
			this.tblPieDeReporte.Name = "tblPieDeReporte";
			this.PieDeReporte.Controls.Add(this.tblPieDeReporte);
			// 
			// ReportePresupuestoSistema
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
			this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.cfPieDePreciosPersonalizado});
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "19.1";

			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
        /// <summary>
        /// Calculated field that shows Si when PieDePreciosPersonalizado equals 1 and No otherwise.
        /// </summary>
        private CalculatedField cfPieDePreciosPersonalizado;
        private XRTable tblAgrupador;
        private XRTable tblPieDeAgrupador;
        private XRTable tblPieDeReporte;
        #endregion
        #endregion
    }
}
