/*
 * Builds a report that breaks the execution plan's tasks down into their resources. PreparaReporte
 * first sets the detail sort from Orden, then adds or removes the group bands according to
 * Agrupacion. It rewrites the two hidden parameter bindings through CallbackProcesaTags, then
 * loads every task, explodes it with ServicioExplosion, keeps the resource types ticked in the
 * Incluir parameters and binds the result. InitializeComponent sets the parameter defaults, the
 * band heights and a calculated family field that the bands can use.
 */
namespace Opus.Control.AdministradorReportes.Reportes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using JalreRex.Commons.Services.Reporting.Custom;
    using JalreRex.Domain;
    using NHibernate;
    using Opus.Control.Aplicacion.Services.ExplosionDeRecursos;
    using Opus.Control.Domain.ExplosionDeRecursos;
    using Opus.Control.Domain.PlanDeEjecucion;
    using Opus.Control.AdministradorReportes.Datos;

    /// <summary>
    /// Report that breaks planned tasks down into their resources, filtered by type, sorted by code
    /// or description, and optionally grouped by type or family.
    /// </summary>
    [DisplayName("Explosión de insumos")]
    [ReportePublico]
    public class ReporteExplosionInsumos : ReporteModulo2Base
    {
        private IContainer components;
        private Parameter ComposicionDeInsumo;
        private Parameter IncluirMateriales;
        private Parameter IncluirManoDeObra;
        private Parameter IncluirFletes;
        private Parameter IncluirEquipo;
        private Parameter IncluirTrabajos;
        private Parameter IncluirMatrices;
        /// <summary>
        /// Read as ERRecursosAgrupacion both in PreparaReporte and in CallbackProcesaTags, so the
        /// group field and the header label come from the same value.
        /// </summary>
        private Parameter Agrupacion;
        private Parameter Orden;
        /// <summary>
        /// This hidden parameter and DatoAgrupador are placeholders; each binding to them is
        /// swapped in CallbackProcesaTags for fixed text or a data binding.
        /// </summary>
        private Parameter NombreAgrupador;
        private Parameter DatoAgrupador;
        /// <summary>
        /// This header and PieDeAgrupacion are added to or removed from Report.Bands on each
        /// preparation, so their presence depends on the last Agrupacion value.
        /// </summary>
        private GroupHeaderBand EncabezadoDeAgrupacion;
        private GroupFooterBand PieDeAgrupacion;
        /// <summary>
        /// Added to CalculatedFields in InitializeComponent, so the bands can show a family label
        /// that is never blank.
        /// </summary>
        private CalculatedField FamiliaConDefault;

        public ReporteExplosionInsumos()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The report joins the container before its components are built, so the container also
        /// handles its disposal.
        /// </summary>
        public ReporteExplosionInsumos(IContainer container)
            : base()
        {
            container.Add(this);
            this.InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // The base result is ignored; this method returns true whenever it finishes without an
            // exception.
            base.PreparaReporte();

            // Tags are processed after the base preparation and before the bands are changed, so
            // the grouping label and binding follow the Agrupacion value.
            this.ProcesaTagsEspeciales(this.CallbackProcesaTags);

            // Orden is cast straight to the enum, so a null or wrongly typed parameter value
            // throws here.
            Detalle.SortFields.Clear();
            // Any Orden value other than PorClave falls to the else branch, so the rows sort by
            // description.
            if ((ERRecursosOrden)Orden.Value == ERRecursosOrden.PorClave)
            {
                Detalle.SortFields.AddRange(new GroupField[]
                                                {
                                                    new GroupField("Recurso.Clave", XRColumnSortOrder.Ascending)
                                                });
            }
            else
            {
                Detalle.SortFields.AddRange(new GroupField[]
                                                {
                                                    new GroupField("Recurso.Descripcion", XRColumnSortOrder.Ascending)
                                                });
            }

            // Null means no grouping; any value other than PorTipo or PorFamilia leaves it null,
            // and the group bands are then removed.
            string campoAgrupacion = null;
            // For example, PorFamilia groups on "Recurso.Familia.Clave", so resources sharing a
            // family code share one header and footer.
            switch ((ERRecursosAgrupacion)Agrupacion.Value)
            {
                case ERRecursosAgrupacion.PorTipo:
                    campoAgrupacion = "Recurso.TipoRecurso";
                    break;
                case ERRecursosAgrupacion.PorFamilia:
                    campoAgrupacion = "Recurso.Familia.Clave";
                    break;
            }

            if (campoAgrupacion != null)
            {
                // Clearing first keeps a single group field if the report is prepared more than
                // once.
                var groupFields = EncabezadoDeAgrupacion.GroupFields;
                groupFields.Clear();
                groupFields.Add(new GroupField(campoAgrupacion));
                // Bands are added only when absent, because an earlier ungrouped preparation may
                // have removed them and adding them twice would duplicate the band.
                if (!this.Report.Bands.Contains(this.EncabezadoDeAgrupacion))
                {
                    this.Report.Bands.Add(this.EncabezadoDeAgrupacion);
                }
                if (!this.Report.Bands.Contains(this.PieDeAgrupacion))
                {
                    this.Report.Bands.Add(this.PieDeAgrupacion);
                }
            }
            else
            {
                // The group bands are removed rather than left without group fields, so an
                // ungrouped report has no group header or footer.
                this.Report.Bands.Remove(this.EncabezadoDeAgrupacion);
                this.Report.Bands.Remove(this.PieDeAgrupacion);
            }

            // The session stays open until the data source is set, so entities from the explosion
            // are read while it is still open.
            using (var session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var datosExplosion = new DatosReporteExplosion();
                // Project header data goes into the same object that later carries the explosion,
                // so a single data source feeds every band.
                this.CargaDatosProyecto(datosExplosion);

                // Every Tarea in the session is loaded; there is no filter on the query.
                IList<Tarea> tareas = session.CreateCriteria(typeof(Tarea)).List<Tarea>();

                ParametrosDeExplosionArgs parametros = null;
                // The explosion is asked for all six types, and the user's ticks are applied
                // afterwards on the result rather than passed to the service.
                parametros = new ParametrosDeExplosionArgs(this.ProjectContext.ProjectDataContext.SessionId, NivelDeExplosion.Detallado, TipoDeExplosion.PlanDeEjecucion);
                // Because this list holds all six types, the explosion returns rows of every type
                // and the Incluir filter below makes the actual selection.
                parametros.TiposDeRecursoAdmitidos = this.ObtenerInsumosSeleccionados();

                // A detailed explosion of the execution plan over every loaded task; each result
                // row exposes Recurso.TipoRecurso, which the filter below uses.
                var explosion = new ServicioExplosion<RecursoAnalizadoActividad>(this.ProjectContext.ProjectDataContext)
                    .ExplotarPlanDeEjecucion(tareas.ToList(), parametros);

                // Each Incluir value is cast straight to bool, so a null value throws. For
                // example, with only materials and equipment ticked the list is [Material,
                // Equipo].
                var lista = new List<TipoRecurso>();
                if ((bool)this.IncluirMateriales.Value)
                {
                    lista.Add(TipoRecurso.Material);
                }
                if ((bool)this.IncluirManoDeObra.Value)
                {
                    lista.Add(TipoRecurso.ManoObra);
                }
                if ((bool)this.IncluirEquipo.Value)
                {
                    lista.Add(TipoRecurso.Equipo);
                }
                if ((bool)this.IncluirMatrices.Value)
                {
                    lista.Add(TipoRecurso.Matriz);
                }
                // The fletes box maps to TipoRecurso.Subcontratos and the trabajos box to
                // TipoRecurso.Maniobras; the parameter names do not match the enum names.
                if ((bool)this.IncluirFletes.Value)
                {
                    lista.Add(TipoRecurso.Subcontratos);
                }
                if ((bool)this.IncluirTrabajos.Value)
                {
                    lista.Add(TipoRecurso.Maniobras);
                }

                // Only rows whose resource type was ticked survive; if every Incluir box is
                // cleared the list is empty and the report prints no detail rows.
                datosExplosion.Explosion = explosion.Where(c => lista.Contains(c.Recurso.TipoRecurso)).ToList();

                // Set inside the using block, while the session that loaded the tasks is still
                // open.
                bindingSource.DataSource = datosExplosion;
            }

            return true;
        }

        /// <summary>
        /// Always returns all six types, whatever the user ticked.
        /// </summary>
        public List<TipoRecurso> ObtenerInsumosSeleccionados()
        {
            // Fixed list built fresh on each call, so a caller may change the returned list
            // without touching later results.
            List<TipoRecurso> listaDeTipos = new List<TipoRecurso>
                                                 {
                                                     TipoRecurso.Material, 
                                                     TipoRecurso.ManoObra,
                                                     TipoRecurso.Equipo,
                                                     TipoRecurso.Matriz,
                                                     TipoRecurso.Maniobras,
                                                     TipoRecurso.Subcontratos
                                                 };
            return listaDeTipos;
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose, not when running from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CallbackProcesaTags(XRControl control, XRBinding binding)
        {
            // Only bindings to report parameters are handled; bindings to data fields stay as they
            // are.
            if (binding.DataSource is DevExpress.XtraReports.Native.Parameters.ParametersDataSource)
            {
                if (binding.DataMember == "NombreAgrupador")
                {
                    // The parameter binding is replaced with fixed text; with no grouping the text
                    // is empty.
                    control.DataBindings.Remove(binding);
                    // Labels are the Spanish words shown to the user and are set once per
                    // preparation.
                    control.Text = (ERRecursosAgrupacion)Agrupacion.Value == ERRecursosAgrupacion.PorTipo ? "Tipo" :
                       (ERRecursosAgrupacion)Agrupacion.Value == ERRecursosAgrupacion.PorFamilia ? "Familia" :
                       "";
                }
                else if (binding.DataMember == "DatoAgrupador")
                {
                    // The parameter binding is replaced with a binding to the resource field used
                    // for grouping, so the header shows the current group's value.
                    control.DataBindings.Remove(binding);
                    // With no grouping the new binding gets an empty data member; the header band
                    // holding it has already been removed in that case.
                    control.DataBindings.Add(new XRBinding("Text",
                                                 null,
                                                 (ERRecursosAgrupacion)Agrupacion.Value == ERRecursosAgrupacion.PorTipo ?
                                                     "Recurso.TipoRecurso" :
                                                     (ERRecursosAgrupacion)Agrupacion.Value == ERRecursosAgrupacion.PorFamilia ? "Recurso.Familia" : ""));
                }
            }
        }

        /// <summary>
        /// bindingSource is typed to DatosReporteExplosion and DataMember is "Explosion", so detail
        /// rows repeat over that list once PreparaReporte fills it. Apart from materials, the
        /// Incluir parameters default to true, and Orden defaults to PorClave.
        /// </summary>
        private void InitializeComponent()
        {
            this.ComposicionDeInsumo = new Parameter();
            this.IncluirMateriales = new Parameter();
            this.IncluirManoDeObra = new Parameter();
            this.IncluirFletes = new Parameter();
            this.IncluirEquipo = new Parameter();
            this.IncluirTrabajos = new Parameter();
            this.IncluirMatrices = new Parameter();
            this.NombreAgrupador = new Parameter();
            this.Agrupacion = new Parameter();
            this.EncabezadoDeAgrupacion = new GroupHeaderBand();
            this.DatoAgrupador = new Parameter();
            this.PieDeAgrupacion = new GroupFooterBand();
            this.Orden = new Parameter();
            this.FamiliaConDefault = new CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReporteExplosion);
            // 
            // Detalle
            // 
            this.Detalle.HeightF = 13.62502F;
            this.Detalle.Scripts.OnBeforePrint = "Detalle_BeforePrint";
            // 
            // EncabezadoDeReporte
            // 
            this.EncabezadoDeReporte.HeightF = 23F;
            // 
            // EncabezadoDePagina
            // 
            this.EncabezadoDePagina.HeightF = 23F;
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 23F;
            // 
            // ComposicionDeInsumo
            // 
            this.ComposicionDeInsumo.Description = "Composición de insumos";
            this.ComposicionDeInsumo.Name = "ComposicionDeInsumo";
            this.ComposicionDeInsumo.Type = typeof(E_Analysis_Options);
            this.ComposicionDeInsumo.ValueInfo = "Basico";
            // 
            // IncluirMateriales
            // 
            this.IncluirMateriales.Description = "Incluir Materiales";
            this.IncluirMateriales.Name = "IncluirMateriales";
            this.IncluirMateriales.Type = typeof(bool);
            this.IncluirMateriales.ValueInfo = "True";
            // 
            // IncluirManoDeObra
            // 
            this.IncluirManoDeObra.Description = "Incluir mano de obra";
            this.IncluirManoDeObra.Name = "IncluirManoDeObra";
            this.IncluirManoDeObra.Type = typeof(bool);
            this.IncluirManoDeObra.ValueInfo = "True";
            // 
            // IncluirFletes
            // 
            this.IncluirFletes.Description = "Incluir fletes";
            this.IncluirFletes.Name = "IncluirFletes";
            this.IncluirFletes.Type = typeof(bool);
            this.IncluirFletes.ValueInfo = "True";
            // 
            // IncluirEquipo
            // 
            this.IncluirEquipo.Description = "Incluir equipos";
            this.IncluirEquipo.Name = "IncluirEquipo";
            this.IncluirEquipo.Type = typeof(bool);
            this.IncluirEquipo.ValueInfo = "True";
            // 
            // IncluirTrabajos
            // 
            this.IncluirTrabajos.Description = "Incluir trabajos";
            this.IncluirTrabajos.Name = "IncluirTrabajos";
            this.IncluirTrabajos.Type = typeof(bool);
            this.IncluirTrabajos.ValueInfo = "True";
            // 
            // IncluirMatrices
            // 
            this.IncluirMatrices.Description = "Incluir matrices";
            this.IncluirMatrices.Name = "IncluirMatrices";
            this.IncluirMatrices.Type = typeof(bool);
            this.IncluirMatrices.ValueInfo = "False";
            // 
            // NombreAgrupador
            // 
            this.NombreAgrupador.Description = "Nombre del agrupador";
            this.NombreAgrupador.Name = "NombreAgrupador";
            this.NombreAgrupador.Visible = false;
            // 
            // Agrupacion
            // 
            this.Agrupacion.Description = "Agrupar por";
            this.Agrupacion.Name = "Agrupacion";
            this.Agrupacion.Type = typeof(ERRecursosAgrupacion);
            this.Agrupacion.ValueInfo = "ETipoAgrupacion.SinAgrupar";
            // 
            // EncabezadoDeAgrupacion
            // 
            this.EncabezadoDeAgrupacion.HeightF = 23F;
            this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
            // 
            // DatoAgrupador
            // 
            this.DatoAgrupador.Description = "Dato del agrupador";
            this.DatoAgrupador.Name = "DatoAgrupador";
            this.DatoAgrupador.Visible = false;
            // 
            // PieDeAgrupacion
            // 
            this.PieDeAgrupacion.HeightF = 26.04167F;
            this.PieDeAgrupacion.Name = "PieDeAgrupacion";
            // 
            // Orden
            // 
            this.Orden.Description = "Ordenar por";
            this.Orden.Name = "Orden";
            this.Orden.Type = typeof(ERRecursosOrden);
            this.Orden.ValueInfo = "PorClave";
            // 
            // FamiliaConDefault
            // 
            this.FamiliaConDefault.DataMember = "Recurso";
            this.FamiliaConDefault.DisplayName = "FamiliaConDefault";
            this.FamiliaConDefault.Expression = "Iif(Trim([Familia])==?, \'SIN FAMILIA\', [Familia])";
            this.FamiliaConDefault.FieldType = FieldType.String;
            this.FamiliaConDefault.Name = "FamiliaConDefault";
            // 
            // ReporteExplosionInsumos
            // 
            this.Bands.AddRange(new Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupacion,
            this.PieDeAgrupacion});
            this.CalculatedFields.AddRange(new CalculatedField[] { this.FamiliaConDefault });
            this.DataMember = "Explosion";
            this.Parameters.AddRange(new Parameter[] { this.IncluirMateriales,
                                                       this.IncluirManoDeObra,
                                                       this.IncluirEquipo,
                                                       this.IncluirFletes,
                                                       this.IncluirTrabajos,
                                                       this.IncluirMatrices,
                                                       this.Agrupacion,
                                                       this.Orden,
                                                       this.NombreAgrupador,
                                                       this.DatoAgrupador
            });
            this.Version = "13.2";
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
