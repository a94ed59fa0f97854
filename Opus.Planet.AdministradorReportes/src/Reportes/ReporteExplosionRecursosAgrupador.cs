/*
 * Builds a resource explosion report grouped by budget agrupador rows. Before the parameter dialog
 * is shown, the Nivel parameter gets a combo box filled from the highest agrupador level stored in
 * the database. PreparaReporte opens a workspace session and loads project data. It fetches the
 * agrupadores at the chosen level and their detailed explosion, keeps only the resource kinds
 * whose Incluir flags are set, and links each detail back to its loaded concept. The Ordenarpor
 * value then picks one of two layouts: agrupador and concept bands sorted concept first, or insumo
 * bands sorted resource first. The unused bands are removed before the sorted data is bound.
 */
namespace Opus.Planet.AdministradorReportes.Reportes {
    using DevExpress.XtraEditors;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using JalreRex.Commons.Services.DbAccess;
    using JalreRex.Data;
    using JalreRex.Commons.Services.Reporting;
    using JalreRex.Commons.Services.Reporting.Custom;
    using JalreRex.Commons.Services.Reporting.Custom.Servicios;
    using Opus.BusinessComponents;
    using Opus.BusinessComponents.Repositories;
    using Opus.BusinessComponents.Services;
    using Opus.BusinessComponents.Services.ExplosionDeInsumos;
    using Opus.BusinessDomain.ExplosionDeInsumos;
    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Recursos;
    using Opus.Planet.AdministradorReportes.Datos;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;

    [ReportePublicoAttribute]
    [DisplayName("Explosión de recursos por agrupador")]
    public class ReporteExplosionRecursosAgrupador
        : ReporteModulo1Base {
        /// <summary>
        /// Holds the Explosion list that the report's DataMember "Explosion" binds to. Each
        /// constructor creates it before InitializeComponent, and PreparaReporte fills it.
        /// </summary>
        private DatosReporteExplosionRecursosAgrupador datosReporte;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Eight boolean flags select which resource kinds are kept. All default to False, so a
        /// report run with none checked produces an empty list.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter IncluirMateriales;
        private DevExpress.XtraReports.Parameters.Parameter IncluirManoDeObra;
        private DevExpress.XtraReports.Parameters.Parameter IncluirHerramienta;
        private DevExpress.XtraReports.Parameters.Parameter IncluirEquipo;
        private DevExpress.XtraReports.Parameters.Parameter IncluirAuxiliares;
        private DevExpress.XtraReports.Parameters.Parameter IncluirMatrices;
        private DevExpress.XtraReports.Parameters.Parameter IncluirFletes;
        private DevExpress.XtraReports.Parameters.Parameter IncluirSubcontratos;
        private DevExpress.XtraReports.Parameters.Parameter Nivel;
        private DevExpress.XtraReports.Parameters.Parameter Ordenarpor;
        private DevExpress.XtraReports.Parameters.Parameter CombinarDatosOrdenados;
        /// <summary>
        /// The agrupador and concept bands (levels 2 and 1) serve the concept-ordered layout, and
        /// the insumo bands serve the other one. PreparaReporte removes whichever pair does not
        /// apply.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeConcepto;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeConcepto;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeInsumo;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeInsumo;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReporteExplosionRecursosAgrupador() {
            this.datosReporte = new DatosReporteExplosionRecursosAgrupador();
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container"></param>
        public ReporteExplosionRecursosAgrupador(IContainer container) {
            this.datosReporte = new DatosReporteExplosionRecursosAgrupador();
            // Registers the report with the container so the container's disposal also reaches it.
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// COnstruye el reporte
        /// </summary>
        public override bool PreparaReporte() {
            // The session stays open for every data call below, including base.PreparaReporte and
            // the concept lookups.
            using (this.ProjectContext.WorkSpaceDataSession.OpenSession()) {
                base.PreparaReporte();

                if ((bool)this.CombinarDatosOrdenados.Value) {
                    this.ProcesaTagsEspeciales((control, binding) => {
                        // When the ordering value is 0, controls bound to Concepto fields suppress
                        // repeated values. When it equals PorInsumo, controls bound to Recurso
                        // fields do the same, merging identical adjacent cells.
                        if ((binding.DataMember.Contains("Concepto") && (ERExplosionAgrupadorOrden)this.Ordenarpor.Value == 0) ||
                            (binding.DataMember.Contains("Recurso") && (ERExplosionConceptosOrden)this.Ordenarpor.Value == ERExplosionConceptosOrden.PorInsumo)) {
                            control.ProcessDuplicates = ValueSuppressType.SuppressAndShrink;
                        }
                    });
                }

                this.CargaDatosProyecto(this.datosReporte);

                // Obtiene conceptos y los indices para detalles, pues los renglones padre de los conceptos van separados
                var repoPresupuesto = new NHHojaDePresupuestoRepository(this.ProjectContext.ProjectSessionId);
                // Nivel arrives as an object from the parameter editor, so it is converted to int
                // here.
                var result = PresupuestoService.ObtenAgrupadoresPorNivel(this.ProjectContext.ProjectSessionId, Convert.ToInt32(this.Nivel.Value));
                var conceptos = result.agrupadoresDePersonalDePrimerNivel;
                var indicesHastaAgrupador = result.renglones;

                // Obtiene detalles de explosión de conceptos
                var parametros = new ParametrosDeExplosionArgs(NivelDeExplosion.SoloReferenciadosEnExplosion, null);
                var detalles = new ServicioExplosionPorPresupuesto(this.ProjectContext.ProjectSessionId, parametros)
                    .CalculaExplosionInsumosXAgrupadorDetallado(conceptos, TipoDeMonedaImportesProgramas.DeUsuario, true)
                    .SelectMany(explosion => explosion.DetallesExplosionables)
                    .ToList();

                // Selecciona detalles de acuerdo a parámetros de impresión
                var lista = new List<TipoDeRecurso>();
                if ((bool)this.IncluirMateriales.Value)
                    lista.Add(TipoDeRecurso.Material);
                if ((bool)this.IncluirManoDeObra.Value)
                    lista.Add(TipoDeRecurso.ManoDeObra);
                if ((bool)this.IncluirHerramienta.Value)
                    lista.Add(TipoDeRecurso.Herramienta);
                // Equipment covers both Equipo and EquipoCostoHorario, so one flag adds two kinds.
                if ((bool)this.IncluirEquipo.Value) {
                    lista.Add(TipoDeRecurso.Equipo);
                    lista.Add(TipoDeRecurso.EquipoCostoHorario);
                }
                if ((bool)this.IncluirAuxiliares.Value)
                    lista.Add(TipoDeRecurso.Auxiliar);
                if ((bool)this.IncluirMatrices.Value)
                    lista.Add(TipoDeRecurso.Concepto);
                if ((bool)this.IncluirFletes.Value)
                    lista.Add(TipoDeRecurso.Flete);
                if ((bool)this.IncluirSubcontratos.Value)
                    lista.Add(TipoDeRecurso.Contrato);

                // If no flag is set, lista is empty and so is the result. Because
                // PrintOnEmptyDataSource is false, nothing is then printed.
                var explosion = detalles.Where(c => lista.Contains(c.Recurso.Tipo)).ToList();

                this.datosReporte.Explosion = explosion;

                // Obtiene objetos Concepto de los detalles para poder acceder a su índice,
                // el cual se requiere así que no quedaron totalmente inicializados aquí al aplicar la consulta,
                // y hay que explotar sus rerencias a los objetos cargados en la sesion
                foreach (DetalleExplosionConcepto exp in this.datosReporte.Explosion) {
                    // Single throws unless exactly one loaded concept matches each detail's Oid.
                    // Every detail's concept must therefore appear once in the agrupador result.
                    exp.ConceptoExplosionable = conceptos.Single(c => c.Oid == exp.Concepto.Oid);
                }

                // The value 0 takes the concept-grouped layout; any other value takes the
                // insumo-grouped layout.
                if ((ERExplosionConceptosOrden)this.Ordenarpor.Value == 0) {
                    // Quitar encabezado y pie de insumo
                    this.Bands.Remove(this.EncabezadoDeInsumo);
                    this.Bands.Remove(this.PieDeInsumo);

                    // Ordenar los datos por concepto y después por insumo
                    new ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>(this, "Concepto.", "Concepto.", "RenglonPadre", "Agrupador", indicesHastaAgrupador, i => i.Indice, TipoDeRenglonPresupuesto.Agrupador).ProcesaReporteConWBS();

                    // Sorts by concept WBS and then by resource key, matching the band nesting.
                    // For example, details for concepts 1.2 and 1.1 come out with all of 1.1's
                    // resources first, in key order.
                    this.datosReporte.Explosion = this.datosReporte.Explosion
                        .OrderBy(d => d.Concepto.WBS)
                        .ThenBy(d => d.Recurso.Clave)
                        .ToList();

                } else {
                    // Computes WBS codes over the agrupador rows without the band processing done
                    // in the other branch, because the sort below still reads Concepto.WBS as a
                    // secondary key.
                    ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>.GenerarWBS(indicesHastaAgrupador, i => i.Indice, TipoDeRenglonPresupuesto.Agrupador);

                    // Quitar agrupadores
                    this.Bands.Remove(this.EncabezadoDeAgrupador);
                    this.Bands.Remove(this.EncabezadoDeConcepto);
                    this.Bands.Remove(this.PieDeConcepto);
                    this.Bands.Remove(this.PieDeAgrupador);

                    this.datosReporte.Explosion = this.datosReporte.Explosion
                        .OrderBy(d => d.Recurso.Clave)
                        .ThenBy(d => d.Concepto.WBS)
                        .ToList();

                }

                // Bound only after filtering and reordering, so the report reads the final list.
                this.bindingSource.DataSource = this.datosReporte;
            }
            return true;
        }

        /// <summary>
        /// Only delegates to the base; no extra components are added.
        /// </summary>
        protected override void CollectComponentsToSave(SaveComponentsEventArgs e) {
            base.CollectComponentsToSave(e);
        }

        protected override void CollectReferences(ref string references) {
            base.CollectReferences(ref references);
        }

        /// <summary>
        /// Prepara datos de entrada del reporte.
        /// </summary>
        /// <param name="e"></param>
        protected override void CustomOnParametersRequestBeforeShow(DevExpress.XtraReports.Parameters.ParametersRequestEventArgs e) {
            base.CustomOnParametersRequestBeforeShow(e);

            // ISNULL makes the level 0 when no rows of type 1 exist. A result of 3 gives combo
            // items 0, 1, 2 and 3.
            int nivelMax = DbHelper.GetScalar<int>(new SqlConnection(this.ProjectContext.WorkSpaceDataSession.GetConnectionString()), "SELECT Nivel = ISNULL(MAX(Nivel),0) FROM RenglonDePresupuesto WHERE TipoRenglonPresupuesto = 1");

            foreach (ParameterInfo param in e.ParametersInformation) {
                if (param.Parameter.Name == this.Nivel.Name) {
                    var combo = new ComboBoxEdit();
                    for (int i = 0; i <= nivelMax; i++) {
                        combo.Properties.Items.Add(i);
                    }

                    param.Editor = combo;
                    // Resets the level to 0 each time the dialog is prepared, discarding any
                    // earlier choice.
                    param.Parameter.Value = 0;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose, then lets the base
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It creates the parameters and bands, sets their defaults, and registers
        /// the bands and parameters with the report. The concept header groups by Concepto.WBS, and
        /// the insumo header groups by Recurso.Clave.
        /// </summary>
        private void InitializeComponent() {
            this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.Nivel = new DevExpress.XtraReports.Parameters.Parameter();
            this.Ordenarpor = new DevExpress.XtraReports.Parameters.Parameter();
            this.CombinarDatosOrdenados = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.EncabezadoDeConcepto = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeConcepto = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.EncabezadoDeInsumo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeInsumo = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteExplosionRecursosAgrupador);
            // 
            // IncluirMateriales
            // 
            this.IncluirMateriales.Description = "Incluir materiales";
            this.IncluirMateriales.Name = "IncluirMateriales";
            this.IncluirMateriales.Type = typeof(bool);
            this.IncluirMateriales.ValueInfo = "False";
            // 
            // IncluirManoDeObra
            // 
            this.IncluirManoDeObra.Description = "IncluirManoDeObra";
            this.IncluirManoDeObra.Name = "IncluirManoDeObra";
            this.IncluirManoDeObra.Type = typeof(bool);
            this.IncluirManoDeObra.ValueInfo = "False";
            // 
            // IncluirHerramienta
            // 
            this.IncluirHerramienta.Description = "Incluir herramienta";
            this.IncluirHerramienta.Name = "IncluirHerramienta";
            this.IncluirHerramienta.Type = typeof(bool);
            this.IncluirHerramienta.ValueInfo = "False";
            // 
            // IncluirEquipo
            // 
            this.IncluirEquipo.Description = "Incluir equipo";
            this.IncluirEquipo.Name = "IncluirEquipo";
            this.IncluirEquipo.Type = typeof(bool);
            this.IncluirEquipo.ValueInfo = "False";
            // 
            // IncluirAuxiliares
            // 
            this.IncluirAuxiliares.Description = "IncluirAuxiliares";
            this.IncluirAuxiliares.Name = "IncluirAuxiliares";
            this.IncluirAuxiliares.Type = typeof(bool);
            this.IncluirAuxiliares.ValueInfo = "False";
            // 
            // IncluirMatrices
            // 
            this.IncluirMatrices.Description = "Incluir matrices";
            this.IncluirMatrices.Name = "IncluirMatrices";
            this.IncluirMatrices.Type = typeof(bool);
            this.IncluirMatrices.ValueInfo = "False";
            // 
            // IncluirFletes
            // 
            this.IncluirFletes.Description = "Incluir fletes";
            this.IncluirFletes.Name = "IncluirFletes";
            this.IncluirFletes.Type = typeof(bool);
            this.IncluirFletes.ValueInfo = "False";
            // 
            // IncluirSubcontratos
            // 
            this.IncluirSubcontratos.Description = "Incluir subcontratos";
            this.IncluirSubcontratos.Name = "IncluirSubcontratos";
            this.IncluirSubcontratos.Type = typeof(bool);
            this.IncluirSubcontratos.ValueInfo = "False";
            // 
            // Nivel
            // 
            this.Nivel.Description = "Nivel";
            this.Nivel.Name = "Nivel";
            this.Nivel.Type = typeof(int);
            this.Nivel.ValueInfo = "0";
            // 
            // Ordenarpor
            // 
            this.Ordenarpor.Description = "Ordenar por";
            this.Ordenarpor.Name = "Ordenarpor";
            this.Ordenarpor.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.ERExplosionAgrupadorOrden);
            this.Ordenarpor.ValueInfo = "PorInsumo";
            // 
            // CombinarDatosOrdenados
            // 
            this.CombinarDatosOrdenados.Description = "Combinar datos ordenados";
            this.CombinarDatosOrdenados.Name = "CombinarDatosOrdenados";
            this.CombinarDatosOrdenados.Type = typeof(bool);
            this.CombinarDatosOrdenados.ValueInfo = "False";
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 58.20834F;
            this.EncabezadoDeAgrupador.Level = 2;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // EncabezadoDeConcepto
            // 
            this.EncabezadoDeConcepto.Dpi = 254F;
            this.EncabezadoDeConcepto.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Concepto.WBS", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeConcepto.HeightF = 47.625F;
            this.EncabezadoDeConcepto.Level = 1;
            this.EncabezadoDeConcepto.Name = "EncabezadoDeConcepto";
            // 
            // PieDeConcepto
            // 
            this.PieDeConcepto.Dpi = 254F;
            this.PieDeConcepto.HeightF = 55.5625F;
            this.PieDeConcepto.Level = 1;
            this.PieDeConcepto.Name = "PieDeConcepto";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 50.27084F;
            this.PieDeAgrupador.Level = 2;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // EncabezadoDeInsumo
            // 
            this.EncabezadoDeInsumo.Dpi = 254F;
            this.EncabezadoDeInsumo.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Recurso.Clave", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeInsumo.HeightF = 55.5625F;
            this.EncabezadoDeInsumo.Name = "EncabezadoDeInsumo";
            // 
            // PieDeInsumo
            // 
            this.PieDeInsumo.Dpi = 254F;
            this.PieDeInsumo.HeightF = 58.20834F;
            this.PieDeInsumo.Name = "PieDeInsumo";
            // 
            // ReporteExplosionRecursosAgrupador
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.EncabezadoDeConcepto,
            this.PieDeConcepto,
            this.PieDeAgrupador,
            this.EncabezadoDeInsumo,
            this.PieDeInsumo});
            this.DataMember = "Explosion";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Nivel,
            this.IncluirMateriales,
            this.IncluirManoDeObra,
            this.IncluirHerramienta,
            this.IncluirEquipo,
            this.IncluirAuxiliares,
            this.IncluirMatrices,
            this.IncluirFletes,
            this.IncluirSubcontratos,
            this.Ordenarpor,
            this.CombinarDatosOrdenados});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeInsumo, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeInsumo, 0);
            this.Controls.SetChildIndex(this.PieDeAgrupador, 0);
            this.Controls.SetChildIndex(this.PieDeConcepto, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeConcepto, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupador, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
