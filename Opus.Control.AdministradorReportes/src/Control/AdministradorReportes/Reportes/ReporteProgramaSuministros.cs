/*
 * A DevExpress report that lists the resources (supplies) of a project's execution plan, with
 * amounts spread over time periods. When a project context is set, the date range defaults to the
 * plan's start and end dates. PreparaReporte loads every task and explodes the plan into
 * per-activity resources, limited to the resource types the user ticked. It then sets sorting and
 * grouping from the parameters and has ServicioReportesPrograma build the period bindings on the
 * bands, using a factory that wraps each row in an adapter. Last, it binds the exploded list
 * through datosReporte.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

using JalreRex.Dao;
using JalreRex.Domain;
using JalreRex.Gui;

using DevExpress.XtraReports.Parameters;

using SWinForms = System.Windows.Forms;

using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services;
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Opus.Control.AdministradorReportes.Servicios;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [DisplayName("Programa de suministros")]
    [ReportePublico]
    public class ReporteProgramaSuministros : ReporteModulo2Base
    {
        /// <summary>
        /// Data holder built in each constructor before InitializeComponent; PreparaReporte fills
        /// its project data and its Suministro list, then binds it as the data source.
        /// </summary>
        DatosReporteProgramaSuministros datosReporte;

        public ReporteProgramaSuministros() : base()
        {
            datosReporte = new DatosReporteProgramaSuministros();
            InitializeComponent();
        }
        /// <summary>
        /// Adds the report to the given container so the container tracks it along with its other
        /// components.
        /// </summary>
        public ReporteProgramaSuministros(System.ComponentModel.IContainer container) : base()
        {
            datosReporte = new DatosReporteProgramaSuministros();
            /// Necesario para la designación rápida de controles de Windows Forms
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Runs base setup first, then reads the project row through a short-lived session;
        /// UniqueResult expects at most one CProyecto in the project database.
        /// </summary>
        protected override void OnSetProjectContext()
        {
            base.OnSetProjectContext();
            // Poner por default las fechas del plan de ejecución
            using (NHibernate.ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                CProyecto entProyecto = session.CreateCriteria<CProyecto>().UniqueResult<CProyecto>();
                this.FechaInicial.Value = entProyecto.InicioPlanDeEjecucion;
                this.FechaFinal.Value = entProyecto.TerminoPlanDeEjecucion;
            }
        }

        /// <summary>
        /// Prepara los datos que usará el reporte y asigna la fuente de datos de caja a los objetos del reporte
        /// </summary>
        public override bool PreparaReporte()
        {
            // The hidden ImprimirGuias parameter is reset to false on every run, before its value
            // is read and passed to the period service.
            ImprimirGuias.Value = false;
            using (NHibernate.ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // The base preparation runs inside the open session, and its return value is not
                // checked.
                base.PreparaReporte();

                CargaDatosProyecto(datosReporte);

                // Every Tarea is loaded with no filtering and passed as-is to the explosion.
                IList<Tarea> tareas = session.CreateCriteria(typeof(Tarea)).List<Tarea>();

                ParametrosDeExplosionArgs parametrosDeExplosion = null;
                parametrosDeExplosion = new ParametrosDeExplosionArgs(
                                                    ProjectContext.ProjectDataContext.SessionId,
                                                    NivelDeExplosion.SinMontosTotales,
                                                    TipoDeExplosion.Compleja);

                // Only the resource types picked by ObtenerInsumosSeleccionados take part in the
                // explosion.
                parametrosDeExplosion.TiposDeRecursoAdmitidos = ObtenerInsumosSeleccionados();

                IList<RecursoAnalizadoActividad> suministros= new ServicioExplosion<RecursoAnalizadoActividad>(ProjectContext.ProjectDataContext).ExplotarPlanDeEjecucion(new List<Tarea>(tareas), parametrosDeExplosion);

                // Any Orden value other than PorClave sorts the detail rows by description.
                if ((ERRecursosOrden)Orden.Value == ERRecursosOrden.PorClave)
                {
                    Detalle.SortFields.AddRange(new GroupField[]
                    {
                        new GroupField("Recurso.Clave",DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)
                    });
                }
                else
                {
                    Detalle.SortFields.AddRange(new GroupField[]
                    {
                        new GroupField("Recurso.Descripcion",DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)
                    });
                }

                // PorTipo groups on the resource type and PorFamilia on the family key. Any other
                // value leaves the key null, which removes the group header and footer bands from
                // the report.
                string keyExpression = null;
                switch ((ERRecursosAgrupacion)Agrupacion.Value)
                {
                    case ERRecursosAgrupacion.PorTipo:
                        keyExpression = "Recurso.TipoRecurso";
                        break;
                    case ERRecursosAgrupacion.PorFamilia:
                        keyExpression = "Recurso.Familia.Clave";
                        break;
                    default: // SinAgrupación
                        break;
                }
                if (keyExpression != null)
                {
                    this.EncabezadoDeTipo.GroupFields.Clear();
                    this.EncabezadoDeTipo.GroupFields.Add(new GroupField(keyExpression));
                }
                else
                {
                    this.Report.Bands.Remove(this.EncabezadoDeTipo);
                    this.Report.Bands.Remove(this.PieDeTipo);
                }

                // Grand total over all exploded rows, passed to every adapter; for example, row
                // totals of 300 and 700 give 1000 to each. An empty list gives 0.
                var importeReporte = suministros.Sum(x => x.Total);

                // Este servicio termina llenando la colección de datos del reporte
                var servicioReportesPrograma = new ServicioReportesPrograma(this, this.ReportTarget, (DateTime)FechaInicial.Value, (DateTime)FechaFinal.Value,
                    (JalreRex.Commons.Data.Programacion.Periodicidad)Escala.Value, (Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes)TipoDePorcentajes.Value, (Opus.Planet.AdministradorReportes.Reportes.FormatoEncabezados)this.FormatoEncabezados.Value, (bool)ImprimirGuias.Value,
                    o => {
                        // The service calls this factory for each object it binds. Each
                        // RecursoAnalizadoActividad gets an adapter built with the chosen scale,
                        // DecInfo and the grand total, and any other type throws.
                        if (o is RecursoAnalizadoActividad)
                        {
                            return new RecursoProgramableAdapter((RecursoAnalizadoActividad)o, (Periodicidad)Escala.Value, DecInfo, importeReporte);
                        }
                        else
                        {
                            throw new Exception("El reporte de Programa de suministros no soporta IProgramableReportable para otros tipos además de RecursoAnalizadoActividad");
                        }
                    });

                // Period bindings are placed on the bands here, before the data source is assigned
                // further down.
                servicioReportesPrograma.ProcesaBandasConBindingsPeriodos();

                // The report's DataMember is "Suministro", so the rows come from this list once
                // datosReporte is bound.
                this.datosReporte.Suministro = suministros;
                this.bindingSource.DataSource = datosReporte;
            }
            // Always returns true once the steps above finish without throwing.
            return true;
        }

        /// <summary>
        /// Maps six boolean parameters to TipoRecurso values in a fixed order. For example, if only
        /// materials and equipment are ticked, the result is [Material, Equipo].
        /// </summary>
        private List<TipoRecurso> ObtenerInsumosSeleccionados()
        {
            List<TipoRecurso> insumosSeleccionados = new List<TipoRecurso>();

            if ((bool)IncluirMateriales.Value) insumosSeleccionados.Add(TipoRecurso.Material);
            if ((bool)IncluirManoDeObra.Value) insumosSeleccionados.Add(TipoRecurso.ManoObra);
            if ((bool)IncluirEquipo.Value) insumosSeleccionados.Add(TipoRecurso.Equipo);
            if ((bool)IncluirMatrices.Value) insumosSeleccionados.Add(TipoRecurso.Matriz);
            if ((bool)IncluirSubcontratos.Value) insumosSeleccionados.Add(TipoRecurso.Subcontrato);
            if ((bool)IncluirFletes.Value) insumosSeleccionados.Add(TipoRecurso.Flete);

            return insumosSeleccionados;
        }

        private void PorcentajeReporte_GetValue(object sender, GetValueEventArgs e)
        {
        }

        #region Generated code
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer dispose pattern: owned components are released only on an explicit Dispose,
            // then the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.EncabezadoDeTipo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeTipo = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.BarraPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.CantidadPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.Escala = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaInicial = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaFinal = new DevExpress.XtraReports.Parameters.Parameter();
            this.FormatoEncabezados = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirGuias = new DevExpress.XtraReports.Parameters.Parameter();
            this.TipoDePorcentajes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.FechaInicioPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.FechaFinPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajeReporte = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteProgramaSuministros);
            // 
            // EncabezadoDeTipo
            // 
            this.EncabezadoDeTipo.HeightF = 22.91667F;
            this.EncabezadoDeTipo.Name = "EncabezadoDeTipo";
            // 
            // PieDeTipo
            // 
            this.PieDeTipo.HeightF = 21.875F;
            this.PieDeTipo.Name = "PieDeTipo";
            // 
            // BarraPeriodo
            // 
            this.BarraPeriodo.DataMember = "Suministro";
            this.BarraPeriodo.Name = "BarraPeriodo";
            // 
            // CantidadPeriodo
            // 
            this.CantidadPeriodo.DataMember = "Suministro";
            this.CantidadPeriodo.Name = "CantidadPeriodo";
            // 
            // ImportePeriodo
            // 
            this.ImportePeriodo.DataMember = "Suministro";
            this.ImportePeriodo.Name = "ImportePeriodo";
            // 
            // PorcentajePeriodo
            // 
            this.PorcentajePeriodo.DataMember = "Suministro";
            this.PorcentajePeriodo.Name = "PorcentajePeriodo";
            // 
            // Escala
            // 
            this.Escala.Description = "Escala";
            this.Escala.Name = "Escala";
            this.Escala.Type = typeof(Opus.Control.AdministradorReportes.Reportes.Periodicidad);
            this.Escala.ValueInfo = "Diaria";
            // 
            // FechaInicial
            // 
            this.FechaInicial.Description = "FechaInicial";
            this.FechaInicial.Name = "FechaInicial";
            this.FechaInicial.Type = typeof(System.DateTime);
            // 
            // FechaFinal
            // 
            this.FechaFinal.Description = "FechaFinal";
            this.FechaFinal.Name = "FechaFinal";
            this.FechaFinal.Type = typeof(System.DateTime);
            // 
            // FormatoEncabezados
            // 
            this.FormatoEncabezados.Description = "Formato de los encabezados";
            this.FormatoEncabezados.Name = "FormatoEncabezados";
            this.FormatoEncabezados.Type = typeof(Opus.Control.AdministradorReportes.Reportes.FormatoEncabezados);
            this.FormatoEncabezados.ValueInfo = "Calendario";
            // 
            // ImprimirGuias
            // 
            this.ImprimirGuias.Description = "Imprimir guias de períodos";
            this.ImprimirGuias.Name = "ImprimirGuias";
            this.ImprimirGuias.Type = typeof(bool);
            this.ImprimirGuias.ValueInfo = "False";
            this.ImprimirGuias.Visible = false;
            // 
            // TipoDePorcentajes
            // 
            this.TipoDePorcentajes.Description = "Tipo de porcentajes";
            this.TipoDePorcentajes.Name = "TipoDePorcentajes";
            this.TipoDePorcentajes.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes);
            this.TipoDePorcentajes.ValueInfo = "RelativosAlRenglon";
            // 
            // IncluirMateriales
            // 
            this.IncluirMateriales.Description = "Incluir materiales";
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
            // IncluirHerramienta
            // 
            this.IncluirHerramienta.Description = "Incluir herramienta";
            this.IncluirHerramienta.Name = "IncluirHerramienta";
            this.IncluirHerramienta.Type = typeof(bool);
            this.IncluirHerramienta.ValueInfo = "True";
            // 
            // IncluirEquipo
            // 
            this.IncluirEquipo.Description = "Incluir equipo";
            this.IncluirEquipo.Name = "IncluirEquipo";
            this.IncluirEquipo.Type = typeof(bool);
            this.IncluirEquipo.ValueInfo = "True";
            // 
            // IncluirAuxiliares
            // 
            this.IncluirAuxiliares.Description = "Incluir auxiliares";
            this.IncluirAuxiliares.Name = "IncluirAuxiliares";
            this.IncluirAuxiliares.Type = typeof(bool);
            this.IncluirAuxiliares.ValueInfo = "True";
            // 
            // IncluirMatrices
            // 
            this.IncluirMatrices.Description = "Incluir matrices";
            this.IncluirMatrices.Name = "IncluirMatrices";
            this.IncluirMatrices.Type = typeof(bool);
            this.IncluirMatrices.ValueInfo = "True";
            // 
            // Orden
            // 
            this.Orden.Description = "Ordenar por:";
            this.Orden.Name = "Orden";
            this.Orden.Type = typeof(Opus.Control.AdministradorReportes.Reportes.ERRecursosOrden);
            this.Orden.ValueInfo = "PorClave";
            // 
            // Agrupacion
            // 
            this.Agrupacion.Description = "Agrupar por:";
            this.Agrupacion.Name = "Agrupacion";
            this.Agrupacion.Type = typeof(Opus.Control.AdministradorReportes.Reportes.ERRecursosAgrupacion);
            this.Agrupacion.ValueInfo = "SinAgrupar";
            // 
            // IncluirSubcontratos
            // 
            this.IncluirSubcontratos.Description = "Incluir subcontratos";
            this.IncluirSubcontratos.Name = "IncluirSubcontratos";
            this.IncluirSubcontratos.Type = typeof(bool);
            this.IncluirSubcontratos.ValueInfo = "True";
            // 
            // IncluirFletes
            // 
            this.IncluirFletes.Description = "Incluir fletes";
            this.IncluirFletes.Name = "IncluirFletes";
            this.IncluirFletes.Type = typeof(bool);
            this.IncluirFletes.ValueInfo = "True";
            // 
            // DatoAgrupacion
            // 
            this.DatoAgrupacion.DataMember = "Suministro";
            this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion]) == 1, [Recurso.TipoRecurso], Iif(Trim([Recurso" +
    ".Familia.Clave])==?, \'SIN FAMILIA\', [Recurso.Familia.Clave]))";
            this.DatoAgrupacion.Name = "DatoAgrupacion";
            // 
            // NombreAgrupacion
            // 
            this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion])==1, \'Tipo\', \'Familia\')";
            this.NombreAgrupacion.Name = "NombreAgrupacion";
            // 
            // FechaInicioPeriodo
            // 
            this.FechaInicioPeriodo.DisplayName = "FechaInicioPeriodo";
            this.FechaInicioPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
            this.FechaInicioPeriodo.Name = "FechaInicioPeriodo";
            // 
            // FechaFinPeriodo
            // 
            this.FechaFinPeriodo.DisplayName = "FechaFinPeriodo";
            this.FechaFinPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
            this.FechaFinPeriodo.Name = "FechaFinPeriodo";
            // 
            // PorcentajeReporte
            // 
            this.PorcentajeReporte.DataMember = "Suministro";
            this.PorcentajeReporte.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.PorcentajeReporte.Name = "PorcentajeReporte";
            this.PorcentajeReporte.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.PorcentajeReporte_GetValue);
            // 
            // ReporteProgramaSuministros
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeTipo,
            this.PieDeTipo});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.BarraPeriodo,
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.DatoAgrupacion,
            this.NombreAgrupacion,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte});
            this.DataMember = "Suministro";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Escala,
            this.FechaInicial,
            this.FechaFinal,
            this.IncluirMateriales,
            this.IncluirManoDeObra,
            this.IncluirEquipo,
            this.IncluirMatrices,
            this.IncluirFletes,
            this.IncluirSubcontratos,
            this.Agrupacion,
            this.Orden,
            this.FormatoEncabezados,
            this.ImprimirGuias});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "13.2";
            this.Controls.SetChildIndex(this.PieDeTipo, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeTipo, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Group band whose group field PreparaReporte sets from Agrupacion, or which it removes
        /// when the report is not grouped.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeTipo;
        /// <summary>
        /// Footer paired with EncabezadoDeTipo; PreparaReporte removes both together when there is
        /// no grouping.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeTipo;
        private DevExpress.XtraReports.UI.CalculatedField BarraPeriodo;
        private DevExpress.XtraReports.UI.CalculatedField CantidadPeriodo;
        private DevExpress.XtraReports.UI.CalculatedField ImportePeriodo;
        private DevExpress.XtraReports.UI.CalculatedField PorcentajePeriodo;
        /// <summary>
        /// Periodicity parameter, defaulting to Diaria, passed both to the period service and to
        /// each adapter.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter Escala;
        /// <summary>
        /// Start of the period range; OnSetProjectContext defaults it to the plan start, and
        /// PreparaReporte casts it to DateTime.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter FechaInicial;
        /// <summary>
        /// End of the period range; it defaults to the plan end date.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter FechaFinal;
        private DevExpress.XtraReports.Parameters.Parameter FormatoEncabezados;
        /// <summary>
        /// Always forced to false in PreparaReporte and hidden from the parameter list.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ImprimirGuias;
        private DevExpress.XtraReports.Parameters.Parameter TipoDePorcentajes;
        private DevExpress.XtraReports.Parameters.Parameter IncluirMateriales;
        private DevExpress.XtraReports.Parameters.Parameter IncluirManoDeObra;
        private DevExpress.XtraReports.Parameters.Parameter IncluirHerramienta;
        private DevExpress.XtraReports.Parameters.Parameter IncluirEquipo;
        private DevExpress.XtraReports.Parameters.Parameter IncluirAuxiliares;
        private DevExpress.XtraReports.Parameters.Parameter IncluirMatrices;
        /// <summary>
        /// Sort choice read in PreparaReporte; the default is PorClave.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter Orden;
        /// <summary>
        /// Grouping choice; its integer value also drives the DatoAgrupacion and NombreAgrupacion
        /// expressions, where 1 selects the type branch. The default is SinAgrupar.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter Agrupacion;
        private DevExpress.XtraReports.Parameters.Parameter IncluirSubcontratos;
        private DevExpress.XtraReports.Parameters.Parameter IncluirFletes;
        /// <summary>
        /// Group label. When Agrupacion converts to 1, it shows the resource type. Otherwise it
        /// shows the family key, or 'SIN FAMILIA' when the trimmed key equals the ? operand.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField DatoAgrupacion;
        /// <summary>
        /// Caption for the group, 'Tipo' when Agrupacion converts to 1 and 'Familia' otherwise.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField NombreAgrupacion;
        private DevExpress.XtraReports.UI.CalculatedField FechaInicioPeriodo;
        private DevExpress.XtraReports.UI.CalculatedField FechaFinPeriodo;
        private DevExpress.XtraReports.UI.CalculatedField PorcentajeReporte;
        #endregion
    }
}
