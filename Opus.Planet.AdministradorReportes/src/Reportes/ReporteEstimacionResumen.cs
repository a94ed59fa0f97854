/*
 * Prepares the data for a DevExpress summary report of an estimate. PreparaReporte calls the base
 * preparation first, then filters renglonesEstimacion by the level cap in ParamNivel and the scope
 * in ParamAmbito. It binds the WBS-sorted result through DatosReporte and bindingSource. Before
 * the parameter dialog opens, the estimate parameter's editor is replaced by a lookup filled from
 * the project's estimate repository, and that lookup refuses an empty choice. PrefilterProperties
 * hides volume, price and matrix fields from the designer's field list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Browsing.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessComponents.Repositories;

namespace Opus.Planet.AdministradorReportes.Reportes {
    [DisplayName("Resumen de estimacion"), ReportePublico]
    public class ReporteEstimacionResumen : ReporteEstimacionBase {
        private IContainer components = null;
        /// <summary>
        /// Holds the highest Nivel a row may have to appear; typed int with a default of 1 in
        /// InitializeComponent.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter ParamNivel;
        public ReporteEstimacionResumen() {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets that container dispose the report.
        /// </summary>
        public ReporteEstimacionResumen(IContainer container) {
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte() {
            base.PreparaReporte();

            #region Extrae el número del nivel de los agrupadores
            int maxNivel = (int) ParamNivel.Value;
            #endregion

            #region Extrae los renglones separando los que tienen partidas como hijas
            #region Organiza los padres
            var ambito = (AmbitoEstimacion) ParamAmbito.Value;
            // Maps a parent Oid to every row naming it as parent; rows without RenglonPadre are
            // skipped, so they appear only as keys, never in the lists.
            var padres = new Dictionary<int, List<VolumenEstimacionVista>>();
            foreach (VolumenEstimacionVista volumenEstimacion in renglonesEstimacion) {
                if (volumenEstimacion.RenglonPadre != null) {
                    List<VolumenEstimacionVista> volumenEstimacionVistas;
                    if (padres.ContainsKey(volumenEstimacion.RenglonPadreOid))
                        volumenEstimacionVistas = padres[volumenEstimacion.RenglonPadreOid];
                    else
                        volumenEstimacionVistas = new List<VolumenEstimacionVista>();
                    volumenEstimacionVistas.Add(volumenEstimacion);
                    // The write-back is what stores a newly created list; existing lists are
                    // already referenced.
                    padres[volumenEstimacion.RenglonPadreOid] = volumenEstimacionVistas;
                }
            }
            #endregion
            var renglonesVolumenEstimados = renglonesEstimacion.Where(r => (r.Nivel <= maxNivel && r.Tipo == TipoDeRenglonPresupuesto.Partida ||
                                                                            r.Tipo == TipoDeRenglonPresupuesto.Agrupador && r.Nivel <= maxNivel && padres.Single(p => p.Key == r.RenglonPadreOid).Value.Any(h => h.Tipo == TipoDeRenglonPresupuesto.Partida &&
                                                                                (ambito == AmbitoEstimacion.Todos ||
                                                                                 ambito == AmbitoEstimacion.ConAvanceAcumulado && h.ImporteAcumulado != 0) ||
                                                                                ambito == AmbitoEstimacion.ConAvanceEnLaEstimacion && h.ImporteEstimacion != 0)) &&
                                                                           (ambito == AmbitoEstimacion.Todos ||
                                                                            ambito == AmbitoEstimacion.ConAvanceAcumulado && r.ImporteAcumulado != 0 ||
                                                                            ambito == AmbitoEstimacion.ConAvanceEnLaEstimacion && r.ImporteEstimacion != 0));

            // With no partida left the report gets an empty list, and PrintOnEmptyDataSource being
            // false keeps it from printing.
            if (!renglonesVolumenEstimados.Any(a => a.Tipo == TipoDeRenglonPresupuesto.Partida)) {
                DatosReporte.REstimacion = new List<VolumenEstimacionVista>();
            }
            else {
                #region Extrae los id's de los agrupadores que tienen renglones de presupuesto como partidas

                var idPadreAgrupadores = renglonesVolumenEstimados.Where(a => a.Nivel <= maxNivel && a.Tipo == TipoDeRenglonPresupuesto.Partida).Select(a => a.RenglonPadreOid);
                #endregion
                #region Filtra todos los agrupadores que van en el reporte
                // Drops every row that is the direct parent of a kept partida. Example: with
                // maxNivel 1, a kept partida whose RenglonPadreOid is 5 removes the row with Oid
                // 5. Contains re-evaluates idPadreAgrupadores for each row.
                renglonesVolumenEstimados = renglonesVolumenEstimados.Where(a => !idPadreAgrupadores.Contains(a.Oid));
                #endregion
                // ToList fixes the result, ordered by WBS, so the report no longer depends on the
                // deferred queries.
                DatosReporte.REstimacion = renglonesVolumenEstimados.OrderBy(ve => ve.WBS).ToList();
            }

            bindingSource.DataSource = DatosReporte;
            #endregion
            return true;
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e) {
            base.CustomOnParametersRequestBeforeShow(e);
            // Loaded once and shared by the editor built in the loop.
            var estimaciones = ObtenerDatosProyeccionEstimaciones();
            foreach (ParameterInfo info in e.ParametersInformation) {
                // Only the estimate parameter gets the lookup; other parameters keep their default
                // editors.
                if (info.Parameter.Name != ParamEstimacion.Name) continue;
                LookUpEdit editOid = GetLookUpEditEstimacion();
                editOid.Properties.DataSource = estimaciones;
                info.Editor = editOid;
            }
        }
        /// <summary>
        /// The lookup stores the estimate's Oid as its value but shows Numero, with Numero and
        /// Clave as dropdown columns.
        /// </summary>
        public LookUpEdit GetLookUpEditEstimacion() {
            var lookUpEdit = new LookUpEdit();
            lookUpEdit.Properties.DisplayMember = "Numero";
            lookUpEdit.Properties.ValueMember = "Oid";
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Numero", 0, "Estimación"));
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
            lookUpEdit.Properties.NullText = "<Seleccione la estimación>";
            lookUpEdit.Validating += LookUpEditOid_Validating;
            return lookUpEdit;
        }
        /// <summary>
        /// A null or zero Oid counts as no selection; cancelling keeps focus on the editor until an
        /// estimate is chosen.
        /// </summary>
        private void LookUpEditOid_Validating(object sender, CancelEventArgs e) {
            if ((sender as LookUpEdit).EditValue == null || (int) (sender as LookUpEdit).EditValue == 0) {
                (sender as LookUpEdit).ErrorText = "Debe proporcionar una estimación.";
                e.Cancel = true;
            }
            else
                (sender as LookUpEdit).ErrorText = "";
        }

        /// <summary>
        /// Virtual so a subclass can supply the list; the repository result is cast to
        /// List&lt;Estimacion&gt;.
        /// </summary>
        public virtual List<Estimacion> ObtenerDatosProyeccionEstimaciones() {
            return (List<Estimacion>) new NHEstimacionesRepository(ProjectContext.ProjectSessionId).GetBusinessObjectList();
        }
        protected internal override void PrefilterProperties(DataContextFilterPropertiesEventArgs e) {
            base.PrefilterProperties(e);
            // Walking from the end keeps RemoveAt from shifting indexes not yet visited; names are
            // upper-cased so the match ignores case.
            for (int i = e.Properties.Count - 1; i >= 0; i--) {
                if (e.Properties[i].Name.ToUpper().Contains("VOLUMEN") || e.Properties[i].Name.ToUpper().Contains("PRECIO") || e.Properties[i].Name.ToUpper().Contains("MATRIZ")) {
                    e.Properties.RemoveAt(i);
                }
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código del InitializeComponent
        /// <summary>
        /// Registers ParamEstimacion and ParamNivel on the report, sets ParamNivel's description
        /// and default, and turns off printing for an empty data source.
        /// </summary>
        private void InitializeComponent() {
            this.ParamNivel = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ParamEstimacion
            // 
            this.ParamEstimacion.ValueInfo = "";
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 17.70833F;
            // 
            // ParamNivel
            // 
            this.ParamNivel.Description = "Nivel de agrupadores (0-10)";
            this.ParamNivel.Name = "ParamNivel";
            this.ParamNivel.Type = typeof(int);
            this.ParamNivel.ValueInfo = "1";
            // 
            // ReporteEstimacionResumen
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamEstimacion,
            this.ParamNivel});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
