/*
 * Produces the input-explosion report for the project's budget. PreparaReporte opens a workspace
 * session, lets the base prepare, turns the Incluir flags into a set of resource types, explodes
 * every budget row down to simple resources with that set, and stores the resulting rows in
 * DatosReporte.Explosion. It then applies the chosen grouping and order through
 * ServicioReportesRecursos and binds the data source last. InitializeComponent declares the ten
 * parameters, the group header and footer bands, and three calculated fields whose expressions
 * read the Agrupacion parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using JalreRex.Gui;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte con la Explosión de insumos
    /// </summary>
    [DisplayName("Explosión de insumos")]
    [ReportePublico]
    public class ReporteExplosionInsumos : ReporteExplosionInsumosBase
    {
        private System.ComponentModel.IContainer components;
        private GroupHeaderBand EncabezadoDeAgrupacion;
        private Parameter IncluirMateriales;
        private Parameter IncluirManoDeObra;
        private Parameter IncluirHerramienta;
        private Parameter IncluirEquipo;
        private Parameter IncluirAuxiliares;
        private Parameter IncluirMatrices;
        private Parameter Agrupacion;
        private Parameter Orden;
        private Parameter IncluirSubcontratos;
        private Parameter IncluirFletes;
        private GroupFooterBand PieDeAgrupacion;
        /// <summary>
        /// NombreAgrupacion yields a literal label string, 'Recurso.Tipo' when Agrupacion is 1 and
        /// 'Recurso.Familia' otherwise, not the value of either field.
        /// </summary>
        private CalculatedField NombreAgrupacion;
        private CalculatedField DatoAgrupacion;
        private CalculatedField FamiliaConDefault;

        #region Constructors

        /// <summary>Inicializa una instancia de la clase <see cref="ReporteExplosionInsumos" />.</summary>
        public ReporteExplosionInsumos()
        {
            // Relies on the implicit base constructor; the parameters, bands and calculated fields
            // of this report exist only after InitializeComponent runs.
            InitializeComponent();
        }

        /// <summary>Inicializa una instancia de la clase <see cref="ReporteExplosionInsumos" />.</summary>
        public ReporteExplosionInsumos(System.ComponentModel.Container container)
            : base(container)
        {
            // Unlike the parameterless constructor, this one hands the container to the base
            // first, then registers the report so the container can dispose it with its other
            // components.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Prepara el objeto de acuerdo con el contexto de proyecto asignado
        /// </summary>
        /// <returns></returns>
        public override bool PreparaReporte()
        {
            // The session stays open across the base call, the explosion, grouping and binding, so
            // every read in these steps happens within the same session.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // The base result is not consulted here; preparation continues whatever it
                // returns.
                base.PreparaReporte();

                // Explodes down to simple resources, keeping only the types chosen by the Incluir
                // parameters; if every flag is false the set is empty.
                var parametrosExplosion = new ParametrosDeExplosionArgs(NivelDeExplosion.HastaElInsumoSimple, ObtenerTiposSeleccionados());

                // The WaitCursor scope covers only the concept query and the explosion; grouping
                // and binding run after it ends.
                using (new WaitCursor())
                {
                    var servicio = new ServicioExplosionPorPresupuesto(ProjectContext.ProjectSessionId, parametrosExplosion);

                    // Passed empty together with FiltroOrigenRenglon.Presupuesto so that every row of the
                    // budget is taken as a concept.
                    var origen = new List<int>();

                    // todos los elementos del PPTO
                    IList<ConceptoParaExplosion> conceptos = servicio.ObtenerConceptos(ProjectContext.ProjectSessionId, origen, FiltroOrigenRenglon.Presupuesto);

                    // Explosión de insumos
                    PresupuestoParaExplosion presupuesto = servicio.ExplotarPorPresupuesto(conceptos, true);

                    // Must be filled before grouping and binding below, since both read the
                    // explosion rows from DatosReporte.
                    DatosReporte.Explosion = presupuesto.DetallesExplosionables;
                }

                // Casts assume Agrupacion and Orden hold enum values; their defaults are
                // SinAgrupar and PorClave.
                ServicioReportesRecursos.ProcesaAgrupacionYFiltroReportesRecursos(this, (ERRecursosAgrupacion)Agrupacion.Value, (ERRecursosOrden)Orden.Value);
                // Bound last, after the data and grouping are in place, and still inside the open
                // session.
                bindingSource.DataSource = this.DatosReporte;
            }
            // Always reports success; a failure in the session, the service or the parameter casts
            // shows up only as an exception.
            return true;
        }

        #endregion Métodos Públicos

        /// <summary>
        /// Maps each checked Incluir parameter to resource types; the HashSet keeps each type once.
        /// IncluirEquipo adds two types, EquipoHerramienta and EquipoMaquinaria.
        /// </summary>
        private HashSet<TipoDeRecurso> ObtenerTiposSeleccionados()
        {
            // Starts empty; with every flag left at its default "False" it stays empty and is
            // passed unchanged to the explosion.
            var tiposSeleccionados = new HashSet<TipoDeRecurso>();
            // Each cast to bool expects a non-null value; all flags default to "False".
            if ((bool)IncluirMateriales.Value)
            {
                tiposSeleccionados.Add(TipoDeRecurso.Material);
            }
            if ((bool)IncluirManoDeObra.Value)
            {
                tiposSeleccionados.Add(TipoDeRecurso.ManoDeObra);
            }
            if ((bool)IncluirHerramienta.Value)
            {
                tiposSeleccionados.Add(TipoDeRecurso.Herramienta);
            }
            if ((bool)IncluirEquipo.Value)
            {
                // This single flag adds two members to the set, Equipo and EquipoCostoHorario.
                tiposSeleccionados.Add(TipoDeRecurso.Equipo);
                tiposSeleccionados.Add(TipoDeRecurso.EquipoCostoHorario);
            }
            if ((bool)IncluirAuxiliares.Value)
            {
                tiposSeleccionados.Add(TipoDeRecurso.Auxiliar);
            }
            if ((bool)IncluirMatrices.Value)
            {
                // The matrices flag selects the Concepto resource type.
                tiposSeleccionados.Add(TipoDeRecurso.Concepto);
            }
            if ((bool)IncluirSubcontratos.Value)
            {
                tiposSeleccionados.Add(TipoDeRecurso.Contrato);
            }
            if ((bool)IncluirFletes.Value)
            {
                tiposSeleccionados.Add(TipoDeRecurso.Flete);
            }
            return tiposSeleccionados;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The DatoAgrupacion expression reads Recurso.Naturaleza.Alias when Agrupacion is 1 and
        /// FamiliaConDefault otherwise. FamiliaConDefault prints 'SIN FAMILIA' when the trimmed
        /// family is null.
        /// </summary>
        private void InitializeComponent()
        {
            this.EncabezadoDeAgrupacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
            this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.PieDeAgrupacion = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.FamiliaConDefault = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // EncabezadoDeAgrupacion
            this.EncabezadoDeAgrupacion.Dpi = 254F;
            this.EncabezadoDeAgrupacion.HeightF = 50F;
            this.EncabezadoDeAgrupacion.Level = 1;
            this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
            // IncluirMateriales
            this.IncluirMateriales.Description = "Incluir materiales";
            this.IncluirMateriales.Name = "IncluirMateriales";
            this.IncluirMateriales.Type = typeof(bool);
            this.IncluirMateriales.ValueInfo = "False";
            // IncluirManoDeObra
            this.IncluirManoDeObra.Description = "Incluir mano de obra";
            this.IncluirManoDeObra.Name = "IncluirManoDeObra";
            this.IncluirManoDeObra.Type = typeof(bool);
            this.IncluirManoDeObra.ValueInfo = "False";
            // IncluirHerramienta
            this.IncluirHerramienta.Description = "Incluir herramienta";
            this.IncluirHerramienta.Name = "IncluirHerramienta";
            this.IncluirHerramienta.Type = typeof(bool);
            this.IncluirHerramienta.ValueInfo = "False";
            // IncluirEquipo
            this.IncluirEquipo.Description = "Incluir equipos";
            this.IncluirEquipo.Name = "IncluirEquipo";
            this.IncluirEquipo.Type = typeof(bool);
            this.IncluirEquipo.ValueInfo = "False";
            // IncluirAuxiliares
            this.IncluirAuxiliares.Description = "Incluir auxiliares";
            this.IncluirAuxiliares.Name = "IncluirAuxiliares";
            this.IncluirAuxiliares.Type = typeof(bool);
            this.IncluirAuxiliares.ValueInfo = "False";
            // IncluirMatrices
            this.IncluirMatrices.Description = "Incluir matrices";
            this.IncluirMatrices.Name = "IncluirMatrices";
            this.IncluirMatrices.Type = typeof(bool);
            this.IncluirMatrices.ValueInfo = "False";
            // Agrupacion
            this.Agrupacion.Description = "Agrupar por";
            this.Agrupacion.Name = "Agrupacion";
            this.Agrupacion.Type = typeof(ERRecursosAgrupacion);
            this.Agrupacion.ValueInfo = "SinAgrupar";
            // Orden
            this.Orden.Description = "Ordenar por";
            this.Orden.Name = "Orden";
            this.Orden.Type = typeof(ERRecursosOrden);
            this.Orden.ValueInfo = "PorClave";
            // IncluirSubcontratos
            this.IncluirSubcontratos.Description = "Incluir Subcontratos";
            this.IncluirSubcontratos.Name = "IncluirSubcontratos";
            this.IncluirSubcontratos.Type = typeof(bool);
            this.IncluirSubcontratos.ValueInfo = "False";
            // IncluirFletes
            this.IncluirFletes.Description = "Incluir fletes";
            this.IncluirFletes.Name = "IncluirFletes";
            this.IncluirFletes.Type = typeof(bool);
            this.IncluirFletes.ValueInfo = "False";
            // PieDeAgrupacion
            this.PieDeAgrupacion.Dpi = 254F;
            this.PieDeAgrupacion.HeightF = 61F;
            this.PieDeAgrupacion.Name = "PieDeAgrupacion";
            // NombreAgrupacion
            this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion])==1, 'Recurso.Tipo', 'Recurso.Familia')";
            this.NombreAgrupacion.Name = "NombreAgrupacion";
            // DatoAgrupacion
            this.DatoAgrupacion.DataMember = "Explosion";
            this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion]) == 1, [Recurso.Naturaleza.Alias], [FamiliaConDefault])";
            this.DatoAgrupacion.Name = "DatoAgrupacion";
            // FamiliaConDefault
            this.FamiliaConDefault.DataMember = "Explosion";
            this.FamiliaConDefault.Expression = "Iif(Trim([Recurso.Familia])==?, 'SIN FAMILIA', [Recurso.Familia])";
            this.FamiliaConDefault.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.FamiliaConDefault.Name = "FamiliaConDefault";
            // ReporteExplosionInsumos
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupacion,
            this.PieDeAgrupacion});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.NombreAgrupacion,
            this.DatoAgrupacion,
            this.FamiliaConDefault});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.IncluirMateriales,
            this.IncluirManoDeObra,
            this.IncluirHerramienta,
            this.IncluirEquipo,
            this.IncluirAuxiliares,
            this.IncluirMatrices,
            this.IncluirSubcontratos,
            this.IncluirFletes,
            this.Agrupacion,
            this.Orden});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeAgrupacion, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupacion, 0);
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
