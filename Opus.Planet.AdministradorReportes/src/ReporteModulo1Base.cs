/*
 * Base report that binds to a BindingSource, needs a project context before it can be prepared,
 * and loads the project's data for printing. PreparaReporte checks the context, runs the base
 * preparation and then adds calculated fields from the subclass's field map and view descriptor.
 * CargaDatosProyecto opens a session and loads decimal settings. It then fetches the project with
 * its related records joined and copies currency names, abbreviations and cost decimals into the
 * static amount-in-words functions. Subclasses hook in through the virtual members for the
 * descriptor name, field map, data creation and context or session changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Jalrerex.Container;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Propuesta;
using JalreRex.Windows.ProjectContext;
using DevExpress.XtraReports.Parameters;
using Opus.BusinessComponents;
using ReportCustomFunctions = Opus.Planet.AdministradorReportes.Services.ReportCustomFunctions;

namespace Opus.Planet.AdministradorReportes
{
    public class ReporteModulo1Base: Jalrerex.Commons.Services.VisualReporting.AgrupadorReport
    {
        private string impuestoName;
        private ReportCustomFunctions ReportCustomFunctions = new ReportCustomFunctions();
        private ReportSystemCustomFunctions ReportSystemCustomFunctions = new ReportSystemCustomFunctions();
        /// <summary>
        /// Map handed to GenerarCalculatedFields; the default null skips that step.
        /// </summary>
        public virtual Dictionary<string, string> EquivalenciasFieldName => null;
        /// <summary>
        /// A null or empty name, the default, makes ProcesaReportCustomCalculatedFields return at
        /// once, even when EquivalenciasFieldName is set.
        /// </summary>
        public virtual string viewDescriptorName => null;
        private IProjectContext projectContext = null;
        private DataTable datosObra = null;
        private string projectSessionId;
        private CalculosDecimalesInfo calculoDecInfo;
        private DevExpress.XtraReports.Parameters.Parameter NoAnexo;
        public BindingSource bindingSource;
        private System.ComponentModel.IContainer components;

        public ReporteModulo1Base()
        {
            InitializeComponent();
        }

        public IProjectContext ProjectContext
        {
            get
            {
                return projectContext;
            }
            set
            {
                // Only a different instance runs OnSetProjectContext; assigning the same context
                // again does nothing.
                if (projectContext != value)
                {
                    projectContext = value;
                    OnSetProjectContext();
                }
            }
        }

        public DataTable DatosObra
        {
            get
            {
                return datosObra;
            }
            set
            {
                datosObra = value;
            }
        }

        protected virtual void OnSetProjectContext()
        {
        }

        private DatosReporteModulo1 datosReporte;

        /// <summary>Datos que se enlazan al reporte; los crea CreaDatosReporte la primera vez.</summary>
        public DatosReporteModulo1 DatosReporte
        {
            // A null returned by CreaDatosReporte is not cached, so CreaDatosReporte runs again on
            // the next read.
            get { return datosReporte ?? (datosReporte = CreaDatosReporte()); }
        }

        protected virtual DatosReporteModulo1 CreaDatosReporte()
        {
            return new DatosReporteModulo1();
        }
        public string ProjectSessionId
        {
            get
            {
                return projectSessionId;
            }
            set
            {
                // As with ProjectContext, OnSetProjectSessionId runs only when the id actually
                // changes.
                if (projectSessionId != value)
                {
                    projectSessionId = value;
                    OnSetProjectSessionId();
                }
            }
        }

        protected virtual void OnSetProjectSessionId()
        {
        }

        public CalculosDecimalesInfo DecInfo
        {
            get
            {
                return calculoDecInfo;
            }
            set
            {
                calculoDecInfo = value;
            }
        }

        public override bool PreparaReporte()
        {
            // The context is checked first, so base preparation never runs without one.
            if (ProjectContext == null)
            {
                throw new NullReferenceException("No se ha establecido la propiedad ProjectContext del reporte");
            }
            // The base result is ignored; the method returns true whenever no exception is thrown.
            base.PreparaReporte();
            // Ahora el reportecreara sus campos calculados de forma dinamica
            ProcesaReportCustomCalculatedFields();
            return true;
        }

        // Propiedad para Impuestos 
        public string ImpuestoName
        {
            get
            {
                // The tax name is fetched once through the repository and then cached. An empty or
                // null result is fetched again on the next read. Without a context, the property
                // returns whatever is cached, which is null at first.
                if (ProjectContext != null && String.IsNullOrEmpty(impuestoName))
                {
                    NHProyectoPropuestaRepository rep = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);
                    impuestoName = rep.ObtenerNombreDeImpuesto();
                }
                return impuestoName;
            }
        }

        public virtual void ProcesaReportCustomCalculatedFields()
        {
            if (string.IsNullOrEmpty(viewDescriptorName)) return;
            // Utilizar ESTA SOLUCION PARA CREAR CAMPOS DINAMICOS EN REPORTES DE LA APLICACION
            var service = new ServicioCustomCalculatedFields(this);
            if (EquivalenciasFieldName != null)
            {
                // The field map is applied first, then the descriptor-based fields, both against
                // the report's DataMember.
                service.GenerarCalculatedFields(EquivalenciasFieldName, this.DataMember);
            }

            // Utilizar una descripcion de consultas (Adus) para generar calculados desde la consulta al descriptor
            service.GeneraCalculatedFieldsFromAdus(viewDescriptorName, this.DataMember);
        }

        public void CargaDatosDecimales()
        {
            // The first read of the project's data opens its data session, which the repositories
            // find under the project session id.
            ProjectContext.WorkSpaceDataSession.GetConnectionString();
            NHProyectoPropuestaRepository rep = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);
            // DecInfo keeps this report's own copy of the project's decimal settings.
            this.DecInfo = rep.ObtenerInformacionDeDecimales();
            // The records the report prints (estimates, adjustments...) round with the process's
            // decimals, which are this project's while it prints.
            DecimalesInfoSingleton.ResetDecimalesInfo();
            DecimalesInfoSingleton.GetDecInfo(ProjectContext.ProjectSessionId);
        }

        protected void CargaDatosProyecto(DatosReporteModulo1 datosReporte)
        {
            // The session is disposed when the using block ends, so anything read lazily from the
            // project must be loaded inside it. That is why the indirect-cost configuration is
            // initialized before the block closes.
            using (var session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                //Carga las propieades de decimales y sufijos
                CargaDatosDecimales();

                // The criteria has no filter, so UniqueResult expects exactly one
                // ProyectoPropuesta in this session's database. The joins load Cliente,
                // Concursante, HojaDePresupuesto, ConfiguracionDeEquipo and Contrato in the same
                // query.
                var criteria = session.CreateCriteria(typeof(ProyectoPropuesta))
                            .SetFetchMode("Cliente", NHibernate.FetchMode.Join)
                            .SetFetchMode("Concursante", NHibernate.FetchMode.Join)
                            .SetFetchMode("HojaDePresupuesto", NHibernate.FetchMode.Join)
                            .SetFetchMode("ConfiguracionDeEquipo", NHibernate.FetchMode.Join)
                            .SetFetchMode("Contrato", NHibernate.FetchMode.Join);
                var proyecto = criteria.UniqueResult<ProyectoPropuesta>();
                datosReporte.Proyecto = proyecto;

                //carga las propiedades necesarias para los ESCALARES STATIC DEL REPORTE
                LetraMonNacFunction.MonedaStatic = proyecto.ConfiguracionDeMoneda.Moneda1.Nombre;
                LetraMonNacFunction.SufijoStatic = proyecto.ConfiguracionDeMoneda.Moneda1.Abreviacion;
                LetraMonNacFunction.DecimalesStatic = proyecto.ConfiguracionDeCalculos.Costos;

                LetraMonExtFunction.MonedaStatic = proyecto.ConfiguracionDeMoneda.Moneda2.Nombre;
                LetraMonExtFunction.SufijoStatic = proyecto.ConfiguracionDeMoneda.Moneda2.Abreviacion;
                LetraMonExtFunction.DecimalesStatic = proyecto.ConfiguracionDeCalculos.Costos;

                LetraMonObraFunction.MonedaStatic = proyecto.ConfiguracionDeMoneda.MonedaBase.Nombre;
                LetraMonObraFunction.SufijoStatic = proyecto.ConfiguracionDeMoneda.MonedaBase.Abreviacion;
                LetraMonObraFunction.DecimalesStatic = proyecto.ConfiguracionDeCalculos.Costos;

                //Inisializa todos los datos del GastosIndirectos para la consulta que se ejcuta en reporteCC
                NHibernate.NHibernateUtil.Initialize(datosReporte.Proyecto.ConfiguracionDeGastosIndirectos);
            }
            // Obra is replaced only when DatosObra was set; otherwise datosReporte keeps the value
            // it already had.
            if (DatosObra != null)
            {
                datosReporte.Obra = DatosObra;
            }
        }

        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
            // The binding source is added to the components saved with the report layout.
            e.Components.Add(bindingSource);
        }

        protected override void CollectReferences(ref string references)
        {
            base.CollectReferences(ref references);
            // Appends three assemblies to the semicolon-separated reference list so report scripts
            // can use their types.
            references = references + ";" + "Jalrerex.Commons.dll" + ";" + "Jalrerex.Commons.Services.dll" + ";" + "Opus.BusinessDomain.dll";
        }

        protected override void CollectScripts(ref string scripts)
        {
            base.CollectScripts(ref scripts);
        }

        protected override XtraReport CreateClone()
        {
            ReporteModulo1Base clone = (ReporteModulo1Base)base.CreateClone();
            // Clones share this report's project context; DatosObra, DecInfo and the session id
            // are not copied here.
            clone.ProjectContext = ProjectContext;
            return clone;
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
        /// Designer setup that registers the five bands, makes the binding source the data source
        /// and adds the NoAnexo parameter. PrintOnEmptyDataSource is off, so a report with no rows
        /// produces no pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NoAnexo = new DevExpress.XtraReports.Parameters.Parameter();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // NoAnexo
            // 
            this.NoAnexo.Description = "No de Anexo";
            this.NoAnexo.Name = "NoAnexo";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataSource = this.bindingSource;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.NoAnexo});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
