/*
 * Builds a DevExpress report of budget items broken down into their resources, filtered by
 * resource type and grouped either by item or by resource. The constructors create the data object
 * and then call InitializeComponent, which creates the bands and parameters that PreparaReporte
 * reads. PreparaReporte loads the budget rows whose Origen is Concepto and explodes them down to
 * resource level. It then keeps only the selected resource types, links each detail back to its
 * loaded row, removes the group bands that do not fit Ordenarpor, sorts the rows and binds
 * _datosReporte.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Opus.Planet.AdministradorReportes.Reportes {
    /// <summary>
    /// Reporte de explosión de insumos por concepto.
    /// </summary>
    [DisplayName("Explosión por concepto")]
    [ReportePublico]
    public class ReporteExplosionConcepto : ReporteModulo1Base {
        /// <summary>
        /// Data object created in each constructor, filled by CargaDatosProyecto and the Explosion
        /// assignments in PreparaReporte, and bound at the end of that method.
        /// </summary>
        private DatosReporteExplosionConcepto _datosReporte;
        private System.ComponentModel.IContainer components;
        private GroupHeaderBand EncabezadoDeConcepto;
        private GroupHeaderBand EncabezadoDeAgrupador;
        private GroupFooterBand PieDeConcepto;
        private GroupFooterBand PieDeAgrupador;
        /// <summary>
        /// Enum parameter that defaults to PorInsumo; PreparaReporte reads it three times, for
        /// merging, for which bands to remove and for the sort keys.
        /// </summary>
        private Parameter Ordenarpor;
        /// <summary>
        /// Boolean parameter that defaults to False; when true, PreparaReporte sets MergeByValue on
        /// the matching Detalle controls.
        /// </summary>
        private Parameter CombinarDatosOrdenados;
        private GroupHeaderBand EncabezadoDeTipo;
        private GroupFooterBand PieDeTipo;
        /// <summary>
        /// Each Incluir parameter defaults to False and adds its resource type to the filter in
        /// PreparaReporte; IncluirEquipo adds two types.
        /// </summary>
        private Parameter IncluirMateriales;
        private Parameter IncluirManoDeObra;
        private Parameter IncluirHerramienta;
        private Parameter IncluirEquipo;
        private Parameter IncluirAuxiliares;
        private Parameter IncluirMatrices;
        /// <summary>
        /// Groups on Recurso.Clave with no level set, so it is the innermost group; it is kept only
        /// when sorting by resource.
        /// </summary>
        private GroupHeaderBand EncabezadoDeInsumo;
        private GroupFooterBand PieDeInsumo;
        private Parameter IncluirFletes;
        private Parameter IncluirSubcontratos;

        public ReporteExplosionConcepto() {
            _datosReporte = new DatosReporteExplosionConcepto();
            InitializeComponent();
        }

        /// <summary>
        /// The container takes the report as a component before InitializeComponent runs.
        /// </summary>
        public ReporteExplosionConcepto(System.ComponentModel.IContainer container) {
            _datosReporte = new DatosReporteExplosionConcepto();
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// If no exception is thrown, the method returns true. Steps that edit bands and controls
        /// come before the data source is assigned.
        /// </summary>
        public override bool PreparaReporte() {
            // The session stays open until the data source is bound, because the loaded budget
            // rows are used throughout this method.
            using (var session = ProjectContext.WorkSpaceDataSession.OpenSession()) {
                base.PreparaReporte();

                // Merging applies only to bindings on the column the report is sorted by: Concepto
                // fields when sorting by item, Recurso fields when sorting by resource. Other
                // columns keep showing repeated values.
                if ((bool)CombinarDatosOrdenados.Value) {
                    ProcesaTagsEspeciales(Detalle, (c, b) => {
                        if ((b.DataMember.Contains("Concepto") && ((ERExplosionConceptosOrden)Ordenarpor.Value == ERExplosionConceptosOrden.PorConcepto)
                            || (b.DataMember.Contains("Recurso") && ((ERExplosionConceptosOrden)Ordenarpor.Value == ERExplosionConceptosOrden.PorInsumo))))
                            c.ProcessDuplicates = ValueSuppressType.MergeByValue;
                    });
                }

                // Project data is loaded into the same data object that is bound at the end.
                CargaDatosProyecto(_datosReporte);

                // Loads every budget row with Origen = Concepto in this session. The same list is
                // used for the Single lookups and for WBS generation.
                var conceptos = session.CreateCriteria(typeof(RenglonDePresupuesto))
                                    .Add(NHibernate.Criterion.Restrictions.Eq("Origen", OrigenRenglon.Concepto))
                                    .List<RenglonDePresupuesto>();

                var nivelDeExplosion = NivelDeExplosion.Recurso;
                // A null resource-type set is passed here, and filtering by type is done locally
                // after the explosion.
                var parametrosDeExplosion = new ParametrosDeExplosionArgs(nivelDeExplosion, null);
                var servicioExplosion = new ServicioExplosionPorConcepto(ProjectContext.ProjectSessionId, parametrosDeExplosion);
                // Only the resource-level details of each exploded item are kept below.
                var resultadoExplosion = servicioExplosion.ExplotarConceptos(new List<int>(), true, false);
                // Flattens the details of all exploded items into one list, so an item with 3
                // details and another with 2 give 5 rows before filtering.
                var resultados = resultadoExplosion.SelectMany(c => c.DetallesExplosionables).ToList();
                // Filter set built from the Incluir switches. With all switches on it holds 9
                // types, because equipment adds both Equipo and EquipoCostoHorario.
                var TiposDeRecurso = new List<TipoDeRecurso>();
                if ((bool)IncluirMateriales.Value) {
                    TiposDeRecurso.Add(TipoDeRecurso.Material);
                }
                if ((bool)IncluirManoDeObra.Value) {
                    TiposDeRecurso.Add(TipoDeRecurso.ManoDeObra);
                }
                if ((bool)IncluirHerramienta.Value) {
                    TiposDeRecurso.Add(TipoDeRecurso.Herramienta);
                }
                if ((bool)IncluirEquipo.Value) {
                    // Selecting equipment also brings in hourly-cost equipment; there is no separate
                    // switch for it.
                    TiposDeRecurso.Add(TipoDeRecurso.Equipo);
                    TiposDeRecurso.Add(TipoDeRecurso.EquipoCostoHorario);
                }
                if ((bool)IncluirAuxiliares.Value) {
                    TiposDeRecurso.Add(TipoDeRecurso.Auxiliar);
                }
                if ((bool)IncluirMatrices.Value) {
                    TiposDeRecurso.Add(TipoDeRecurso.Concepto);
                }
                if ((bool)IncluirFletes.Value) {
                    TiposDeRecurso.Add(TipoDeRecurso.Flete);
                }
                if ((bool)IncluirSubcontratos.Value) {
                    TiposDeRecurso.Add(TipoDeRecurso.Contrato);
                }

                // With every Incluir parameter false (the default for each), the list is empty and
                // the report prints nothing, because PrintOnEmptyDataSource is false.
                var DetallesExplosion = resultados
                                    .Where(c => TiposDeRecurso.Contains(c.Recurso.Tipo))
                                    .ToList();
                // Assigned before the loop below, which then edits the same detail objects in
                // place through this property.
                _datosReporte.Explosion = DetallesExplosion;

                // Replaces each detail's ConceptoExplosionable with the matching instance from the
                // conceptos list, which is the list later passed to the WBS service.
                foreach (var exp in _datosReporte.Explosion) {
                    // Single throws if no row or more than one row has this Oid, so every
                    // explosion detail must reference a budget row loaded above with Origen =
                    // Concepto.
                    exp.ConceptoExplosionable = conceptos.Single(c => c.Oid == exp.ConceptoExplosionable.Oid);
                }

                // The two branches remove different group bands, so the sort order below must
                // match the grouping that remains. Rows are sorted here because the group fields
                // use XRColumnSortOrder.None and rely on data order.
                if ((ERExplosionConceptosOrden)Ordenarpor.Value == ERExplosionConceptosOrden.PorConcepto) {
                    // Receives this report and the loaded rows, with Indice as the key and
                    // PrecioUnitario as the row type. It runs while all bands are still present.
                    var servicioWbs = new ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>(
                        this, "Concepto.", "Concepto.", "RenglonPadre", "Agrupador",
                        conceptos, m => m.Indice, TipoDeRenglonPresupuesto.PrecioUnitario, false);
                    servicioWbs.ProcesaReporteConWBS();
                    // In item order, the resource-key group bands are removed, and the grouping is
                    // Agrupador, then Concepto, then Tipo.
                    Bands.Remove(EncabezadoDeInsumo);
                    Bands.Remove(PieDeInsumo);
                    // Item order: WBS first, then resource type, then key. This keeps each item's
                    // rows contiguous under its group header.
                    _datosReporte.Explosion = _datosReporte.Explosion.OrderBy(d => d.Concepto.WBS).ThenBy(D => D.Recurso.Naturaleza.TipoRecurso).ThenBy(d => d.Recurso.Clave).ToList();
                } else {
                    // The WBS values are still generated here because the sort below uses
                    // Concepto.WBS as its last key, even though the item groups are removed.
                    ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>.GenerarWBS(conceptos, m => m.Indice, TipoDeRenglonPresupuesto.PrecioUnitario);
                    // Removes all four item and grouper bands. EncabezadoDeTipo and PieDeTipo stay
                    // as the outer group and EncabezadoDeInsumo and PieDeInsumo as the inner one.
                    Bands.Remove(EncabezadoDeAgrupador);
                    Bands.Remove(EncabezadoDeConcepto);
                    Bands.Remove(PieDeConcepto);
                    Bands.Remove(PieDeAgrupador);
                    // Resource order: type, then key, then WBS. This keeps each type and each key
                    // contiguous for EncabezadoDeTipo and EncabezadoDeInsumo.
                    _datosReporte.Explosion = _datosReporte.Explosion.OrderBy(D => D.Recurso.Naturaleza.TipoRecurso).ThenBy(d => d.Recurso.Clave).ThenBy(d => d.Concepto.WBS).ToList();
                }
                // The data source is assigned only after sorting and band removal, so the report
                // reads the final order.
                bindingSource.DataSource = _datosReporte;
            }
            // Reached only after the session block has ended, so the session is already closed
            // when the report is rendered.
            return true;
        }

        /// <summary>
        /// The base Dispose is called on every path, whether or not components is set.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every band and parameter and adds them to the report. For group bands, a higher
        /// Level is an outer group: Agrupador is 3, Concepto 2, Tipo 1 and Insumo the default 0.
        /// DataMember "Explosion" binds the detail band to that list on
        /// DatosReporteExplosionConcepto. PrintOnEmptyDataSource is false, so an empty filter
        /// result prints no pages. The parameters are registered in this order: the eight Incluir
        /// switches, then Ordenarpor, then CombinarDatosOrdenados.
        /// </summary>
        private void InitializeComponent() {
            EncabezadoDeConcepto = new GroupHeaderBand();
            EncabezadoDeAgrupador = new GroupHeaderBand();
            PieDeConcepto = new GroupFooterBand();
            PieDeAgrupador = new GroupFooterBand();
            Ordenarpor = new Parameter();
            CombinarDatosOrdenados = new Parameter();
            EncabezadoDeTipo = new GroupHeaderBand();
            PieDeTipo = new GroupFooterBand();
            IncluirMateriales = new Parameter();
            IncluirManoDeObra = new Parameter();
            IncluirHerramienta = new Parameter();
            IncluirEquipo = new Parameter();
            IncluirAuxiliares = new Parameter();
            IncluirMatrices = new Parameter();
            EncabezadoDeInsumo = new GroupHeaderBand();
            PieDeInsumo = new GroupFooterBand();
            IncluirFletes = new Parameter();
            IncluirSubcontratos = new Parameter();
            ((ISupportInitialize)bindingSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(DatosReporteExplosionConcepto);
            // 
            // EncabezadoDeConcepto
            // 
            EncabezadoDeConcepto.Dpi = 254F;
            EncabezadoDeConcepto.GroupFields.AddRange(new GroupField[] {
                new GroupField("Concepto.WBS", XRColumnSortOrder.None)});
            EncabezadoDeConcepto.HeightF = 58.20834F;
            EncabezadoDeConcepto.Level = 2;
            EncabezadoDeConcepto.Name = "EncabezadoDeConcepto";
            // 
            // EncabezadoDeAgrupador
            // 
            EncabezadoDeAgrupador.Dpi = 254F;
            EncabezadoDeAgrupador.HeightF = 55.5625F;
            EncabezadoDeAgrupador.Level = 3;
            EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeConcepto
            // 
            PieDeConcepto.Dpi = 254F;
            PieDeConcepto.HeightF = 55.5625F;
            PieDeConcepto.Level = 2;
            PieDeConcepto.Name = "PieDeConcepto";
            // 
            // PieDeAgrupador
            // 
            PieDeAgrupador.Dpi = 254F;
            PieDeAgrupador.HeightF = 52.91666F;
            PieDeAgrupador.Level = 3;
            PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // Ordenarpor
            // 
            Ordenarpor.Description = "Ordernar por";
            Ordenarpor.Name = "Ordenarpor";
            Ordenarpor.Type = typeof(ERExplosionConceptosOrden);
            Ordenarpor.ValueInfo = "PorInsumo";
            // 
            // CombinarDatosOrdenados
            // 
            CombinarDatosOrdenados.Description = "Combinar datos ordenados";
            CombinarDatosOrdenados.Name = "CombinarDatosOrdenados";
            CombinarDatosOrdenados.Type = typeof(bool);
            CombinarDatosOrdenados.ValueInfo = "False";
            // 
            // EncabezadoDeTipo
            // 
            EncabezadoDeTipo.Dpi = 254F;
            EncabezadoDeTipo.GroupFields.AddRange(new GroupField[] {
                new GroupField("Recurso.Tipo", XRColumnSortOrder.None)});
            EncabezadoDeTipo.HeightF = 60.85416F;
            EncabezadoDeTipo.Level = 1;
            EncabezadoDeTipo.Name = "EncabezadoDeTipo";
            // 
            // PieDeTipo
            // 
            PieDeTipo.Dpi = 254F;
            PieDeTipo.HeightF = 55.5625F;
            PieDeTipo.Level = 1;
            PieDeTipo.Name = "PieDeTipo";
            // 
            // IncluirMateriales
            // 
            IncluirMateriales.Description = "Incluir materiales";
            IncluirMateriales.Name = "IncluirMateriales";
            IncluirMateriales.Type = typeof(bool);
            IncluirMateriales.ValueInfo = "False";
            // 
            // IncluirManoDeObra
            // 
            IncluirManoDeObra.Description = "Incluir mano de obra";
            IncluirManoDeObra.Name = "IncluirManoDeObra";
            IncluirManoDeObra.Type = typeof(bool);
            IncluirManoDeObra.ValueInfo = "False";
            // 
            // IncluirHerramienta
            // 
            IncluirHerramienta.Description = "Incluir herramienta";
            IncluirHerramienta.Name = "IncluirHerramienta";
            IncluirHerramienta.Type = typeof(bool);
            IncluirHerramienta.ValueInfo = "False";
            // 
            // IncluirEquipo
            // 
            IncluirEquipo.Description = "Incluir equipo";
            IncluirEquipo.Name = "IncluirEquipo";
            IncluirEquipo.Type = typeof(bool);
            IncluirEquipo.ValueInfo = "False";
            // 
            // IncluirAuxiliares
            // 
            IncluirAuxiliares.Description = "Incluir auxiliares";
            IncluirAuxiliares.Name = "IncluirAuxiliares";
            IncluirAuxiliares.Type = typeof(bool);
            IncluirAuxiliares.ValueInfo = "False";
            // 
            // IncluirMatrices
            // 
            IncluirMatrices.Description = "Incluir matrices";
            IncluirMatrices.Name = "IncluirMatrices";
            IncluirMatrices.Type = typeof(bool);
            IncluirMatrices.ValueInfo = "False";
            // 
            // EncabezadoDeInsumo
            // 
            EncabezadoDeInsumo.Dpi = 254F;
            EncabezadoDeInsumo.GroupFields.AddRange(new GroupField[] {
                new GroupField("Recurso.Clave", XRColumnSortOrder.None)});
            EncabezadoDeInsumo.HeightF = 44.97916F;
            EncabezadoDeInsumo.Name = "EncabezadoDeInsumo";
            // 
            // PieDeInsumo
            // 
            PieDeInsumo.Dpi = 254F;
            PieDeInsumo.HeightF = 58.20834F;
            PieDeInsumo.Name = "PieDeInsumo";
            // 
            // IncluirFletes
            // 
            IncluirFletes.Description = "Incluir fletes";
            IncluirFletes.Name = "IncluirFletes";
            IncluirFletes.Type = typeof(bool);
            IncluirFletes.ValueInfo = "False";
            // 
            // IncluirSubcontratos
            // 
            IncluirSubcontratos.Description = "Incluir subcontratos";
            IncluirSubcontratos.Name = "IncluirSubcontratos";
            IncluirSubcontratos.Type = typeof(bool);
            IncluirSubcontratos.ValueInfo = "False";
            // 
            // ReporteExplosionConcepto
            // 
            Bands.AddRange(new Band[] {
                Detalle,
                EncabezadoDeReporte,
                EncabezadoDePagina,
                PieDeReporte,
                PieDePagina,
                EncabezadoDeConcepto,
                EncabezadoDeAgrupador,
                PieDeConcepto,
                PieDeAgrupador,
                EncabezadoDeTipo,
                PieDeTipo,
                EncabezadoDeInsumo,
                PieDeInsumo});
            DataMember = "Explosion";
            Parameters.AddRange(new Parameter[] {
                IncluirMateriales,
                IncluirManoDeObra,
                IncluirHerramienta,
                IncluirEquipo,
                IncluirAuxiliares,
                IncluirMatrices,
                IncluirFletes,
                IncluirSubcontratos,
                Ordenarpor,
                CombinarDatosOrdenados});
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            Version = "19.1";
            Controls.SetChildIndex(PieDeInsumo, 0);
            Controls.SetChildIndex(EncabezadoDeInsumo, 0);
            Controls.SetChildIndex(PieDeTipo, 0);
            Controls.SetChildIndex(EncabezadoDeTipo, 0);
            Controls.SetChildIndex(PieDeAgrupador, 0);
            Controls.SetChildIndex(PieDeConcepto, 0);
            Controls.SetChildIndex(EncabezadoDeAgrupador, 0);
            Controls.SetChildIndex(EncabezadoDeConcepto, 0);
            Controls.SetChildIndex(PieDePagina, 0);
            Controls.SetChildIndex(PieDeReporte, 0);
            Controls.SetChildIndex(EncabezadoDePagina, 0);
            Controls.SetChildIndex(EncabezadoDeReporte, 0);
            Controls.SetChildIndex(Detalle, 0);
            ((ISupportInitialize)bindingSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
