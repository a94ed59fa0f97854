/*
 * Builds a printable list of project resources. PreparaReporte is the entry point. It runs the
 * base preparation, then rewrites the grouping placeholders through ProcesaTagAgrupador, then
 * keeps or removes the group bands. It then loads resources through GetDataSource, applies the
 * optional code range, and binds the filled data object. GetDataSource turns the kind and
 * composition parameters into an NHibernate query and sorts the result in memory. The code range
 * lookups are built by GetParameterList, GetLookUpEdit and GetParameterDataSource, and
 * VerificaCheck enables or disables them. Every step reads the current Value of the designer
 * Parameter fields, so those values must be set before PreparaReporte runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Domain;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain.Comunes;
using JalreRex.Commons.Data;
using Opus.Control.Domain.Recursos;
using NHibernate;
using NHibernate.Criterion;

namespace Opus.Control.AdministradorReportes.Reportes
{
    /// <summary>
    /// Report listing project resources filtered by kind, composition and an optional code range,
    /// optionally grouped by type or family and ordered by code or description.
    /// </summary>
    [DisplayName("Listado de recursos")]
    [ReportePublico()]
    public class ReporteListadoRecursos: ReporteModulo2Base
    {
        private System.ComponentModel.IContainer components;

        public ReporteListadoRecursos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the report to the supplied container before initializing, so disposing the
        /// container also disposes this report.
        /// </summary>
        public ReporteListadoRecursos(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// The grouping, filtering and ordering all come from parameter values read here. The
        /// method returns true once the data object is bound.
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            // Tag processing must run before the band setup below because it reads Agrupacion to
            // rewrite the grouping labels and bindings.
            ProcesaTagsEspeciales(this.ProcesaTagAgrupador);

            string agrupadorGroupHeader = null;
            // Agrupacion.Value is unboxed to ERRecursosAgrupacion, so it must hold that enum type.
            // For example, PorFamilia groups on the field "Familia", while any value other than
            // PorTipo or PorFamilia leaves the header null.
            switch ((ERRecursosAgrupacion) Agrupacion.Value)
            {
                case ERRecursosAgrupacion.PorTipo:
                    agrupadorGroupHeader = "Tipo";
                    break;
                case ERRecursosAgrupacion.PorFamilia:
                    agrupadorGroupHeader = "Familia";
                    break;
            }

            // With no grouping the group bands are removed from the report rather than left with
            // an empty group field.
            if (agrupadorGroupHeader != null)
            {
                // Clearing first leaves exactly one group field, replacing any field set in the
                // designer.
                EncabezadoDeAgrupacion.GroupFields.Clear();
                EncabezadoDeAgrupacion.GroupFields.Add(new GroupField(agrupadorGroupHeader));
            }
            else
            {
                Report.Bands.Remove(EncabezadoDeAgrupacion);
                Report.Bands.Remove(PieDeAgrupacion);
            }

            // CargaDatosProyecto is called on the new data object before its resource list is
            // assigned.
            var datos = new DatosReporteListadoRecursos();
            CargaDatosProyecto(datos);

            // This session is not passed to GetDataSource, which opens and closes its own.
            using (ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                List<Recurso> recursos = GetDataSource();

                // When ImprimirTodo is true, the full list from GetDataSource is kept and the code
                // range parameters are ignored.
                bool todos = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);
                if (!todos)
                {
                    // A missing parameter or an unselected lookup (null Value) yields an empty code.
                    string claveDesde = Parameters["ClaveDesde"] != null ? Convert.ToString(Parameters["ClaveDesde"].Value) : string.Empty;
                    string claveHasta = Parameters["ClaveHasta"] != null ? Convert.ToString(Parameters["ClaveHasta"].Value) : string.Empty;
                    // The range is inclusive at both ends and uses culture-sensitive string
                    // comparison, so "A10" falls between "A1" and "A2" rather than after "A9". An
                    // empty code leaves that end of the range open.
                    recursos = recursos.Where(r => (string.IsNullOrEmpty(claveDesde) || r.Clave.CompareTo(claveDesde) >= 0) && (string.IsNullOrEmpty(claveHasta) || r.Clave.CompareTo(claveHasta) <= 0)).ToList();
                }

                // The property name matches the report's DataMember "Recurso", which the detail
                // band iterates.
                datos.Recurso = recursos;
            }

            // The binding source is switched from the design-time type to the filled data object
            // only after all data is loaded.
            bindingSource.DataSource = datos;

            return true;
        }

        /// <summary>
        /// Adds no scripts of its own; all collection happens in the base class.
        /// </summary>
        protected override void CollectScripts(ref string scripts)
        {
            base.CollectScripts(ref scripts);
        }

        /// <summary>
        /// Only the code range parameters get lookup columns; every other parameter gets an empty
        /// list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            var columns =
                new List<LookUpColumnInfo>();


            // The names are compared exactly, so a parameter named with a different case gets no
            // columns.
            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta")
            {
                columns.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                columns.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
            }
            
            return columns;
        }

        /// <summary>
        /// ValueMember is fixed to Clave whatever valueMember is passed, so the range parameters
        /// always receive a resource code.
        /// </summary>
        protected override LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns)
        {
            // The editor is built fresh on each call, and its columns come from GetParameterList.
            var lookUpEdit = new LookUpEdit();
            lookUpEdit.Properties.DisplayMember = displayMember;
            lookUpEdit.Properties.ValueMember = "Clave";
            columns.ForEach(column => { lookUpEdit.Properties.Columns.Add(column); });
            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            // Null input lets the user clear a lookup, which then shows the NullText prompt.
            lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            

            return lookUpEdit;
        }

        public List<Recurso> GetDataSource()
        {
            // Each call opens and disposes its own session. The results are materialized with
            // ToList inside the using block, so they are complete before the session closes.
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(typeof(Recurso));

                // Each checked kind adds an OR term; if no kind is checked the disjunction is
                // empty and NHibernate renders it as a false condition, so the report comes out
                // empty.
                var Criteriatipo = Restrictions.Disjunction();
                // Each check parameter is unboxed with (bool), so its Value must be a boolean and
                // not null. The six checks map to Material, ManoDeObra, Flete, Equipo, Contrato
                // and Matriz.
                if ((bool)IncluirMateriales.Value)
                {
                    Criteriatipo.Add(Restrictions.Eq("TipoRecurso", TipoRecurso.Material));
                }
                if ((bool)IncluirManoDeObra.Value)
                {
                    Criteriatipo.Add(Restrictions.Eq("TipoRecurso", TipoRecurso.ManoDeObra));
                }
                if ((bool)IncluirFletes.Value)
                {
                    Criteriatipo.Add(Restrictions.Eq("TipoRecurso", TipoRecurso.Flete));
                }
                if ((bool)IncluirEquipo.Value)
                {
                    Criteriatipo.Add(Restrictions.Eq("TipoRecurso", TipoRecurso.Equipo));
                }
                if ((bool)IncluirTrabajos.Value)
                {
                    Criteriatipo.Add(Restrictions.Eq("TipoRecurso", TipoRecurso.Contrato));
                }
                if ((bool) IncluirMatrices.Value)
                {
                    Criteriatipo.Add(Restrictions.Eq("TipoRecurso", TipoRecurso.Matriz));
                }

                var CriteriaComposicion = Restrictions.Disjunction();

                if ((ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Simples ||
                    (ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Todo)
                {
                    CriteriaComposicion.Add(Restrictions.Eq("Composicion", Composicion.Basico));
                }

                if ((ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Compuestos ||
                    (ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Todo)
                {
                    CriteriaComposicion.Add(Restrictions.Eq("Composicion", Composicion.Intermedio));
                }

                // A resource must match one checked kind and one allowed composition. For example,
                // with Materiales and Equipo checked and Simples chosen, the query keeps rows
                // whose TipoRecurso is Material or Equipo and whose Composicion is Basico.
                criteria.Add(Restrictions.And(CriteriaComposicion, Criteriatipo));

                IList<Recurso> recursoSearchList =
                    criteria.List<Recurso>();

                // Ordering is done in memory after the query; any value other than PorClave sorts
                // by description.
                if ((ERRecursosOrden)Orden.Value == ERRecursosOrden.PorClave)
                {
                    // OrderBy is stable, so resources with equal codes keep the order the query
                    // returned them in. The string ordering is culture-sensitive, the same
                    // comparison the range filter in PreparaReporte uses.
                    return recursoSearchList.OrderBy(r => r.Clave).ToList();
                }

                return recursoSearchList.OrderBy(r => r.Descripcion).ToList();
            }
        }

        /// <summary>
        /// Every resource is offered in the lookups, regardless of the kind and composition
        /// filters, ordered by code.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName)
        {
            // A new query runs on every call, so the lookup list reflects the current contents of
            // the project data. The kind and composition filters are not applied here.
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(typeof(Recurso));
                // The list is sorted and copied before the session is disposed.
                return criteria.List<Recurso>().OrderBy(r => r.Clave).ToList();
            }
        }

        /// <summary>
        /// Keeps the code range editors disabled while ImprimirTodo is checked; returns quietly
        /// when the check parameter or its CheckEdit is absent.
        /// </summary>
        protected override void VerificaCheck()
        {
            // FirstOrDefault returns null when no parameter editor named ImprimirTodo exists, and
            // the method then leaves every editor unchanged.
            DevExpress.XtraReports.Parameters.ParameterInfo todosCheckParameterInfo = ListInfo.FirstOrDefault(i => i.Parameter.Name.Equals("ImprimirTodo"));
            if (todosCheckParameterInfo == null)
            {
                return;
            }

            DevExpress.XtraEditors.CheckEdit todosCheckEdit;
            // If the editor is not a CheckEdit, nothing is toggled.
            if ((todosCheckEdit = (todosCheckParameterInfo.Editor as CheckEdit)) != null)
            {
                var clavesDesdeParameterInfo = ListInfo.FirstOrDefault(i => i.Parameter.Name.Equals("ClaveDesde"));
                if (clavesDesdeParameterInfo != null)
                {
                    // Enabled is the inverse of Checked, so the range lookups can be edited only
                    // while ImprimirTodo is unchecked.
                    clavesDesdeParameterInfo.Editor.Enabled = !todosCheckEdit.Checked;
                }

                var clavesHastaParameterInfo = ListInfo.FirstOrDefault(i => i.Parameter.Name.Equals("ClaveHasta"));
                if (clavesHastaParameterInfo != null)
                {
                    clavesHastaParameterInfo.Editor.Enabled = !todosCheckEdit.Checked;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Diseñador de informes

        /// <summary>
        /// These parameters are read through Value when the report is prepared and when the lookup
        /// editors are updated. Their defaults come from the ValueInfo strings set in
        /// InitializeComponent.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ComposicionDeInsumo;
        private DevExpress.XtraReports.Parameters.Parameter IncluirMateriales;
        private DevExpress.XtraReports.Parameters.Parameter IncluirManoDeObra;
        private DevExpress.XtraReports.Parameters.Parameter IncluirFletes;
        private DevExpress.XtraReports.Parameters.Parameter IncluirEquipo;
        private DevExpress.XtraReports.Parameters.Parameter IncluirTrabajos;
        private DevExpress.XtraReports.Parameters.Parameter IncluirMatrices;
        private DevExpress.XtraReports.Parameters.Parameter Agrupacion;
        private DevExpress.XtraReports.Parameters.Parameter Orden;
        /// <summary>
        /// These two hidden parameters serve only as binding placeholders, which
        /// ProcesaTagAgrupador replaces when the report is prepared.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter NombreAgrupador;
        private DevExpress.XtraReports.Parameters.Parameter DatoAgrupador;
        /// <summary>
        /// When the report has no grouping, PreparaReporte removes these two bands from the report.
        /// </summary>
        private GroupHeaderBand EncabezadoDeAgrupacion;
        private GroupFooterBand PieDeAgrupacion;
        private CalculatedField FamiliaConDefault;
        private Parameter ImprimirTodo;
        private Parameter ClaveDesde;
        private Parameter ClaveHasta;

        /// <summary>
        /// Designer setup: creates the parameters and bands, points the binding source at the data
        /// type used at design time, and registers bands, the calculated field and parameters
        /// between BeginInit and EndInit. Each SetChildIndex call moves its band to index 0, so the
        /// last call wins. The final order is Detalle, EncabezadoDeReporte, EncabezadoDePagina,
        /// PieDeReporte, PieDePagina, EncabezadoDeAgrupacion, PieDeAgrupacion.
        /// </summary>
        private void InitializeComponent()
        {
            this.ComposicionDeInsumo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirTrabajos = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
            this.NombreAgrupador = new DevExpress.XtraReports.Parameters.Parameter();
            this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeAgrupacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.DatoAgrupador = new DevExpress.XtraReports.Parameters.Parameter();
            this.PieDeAgrupacion = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.FamiliaConDefault = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteListadoRecursos);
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
            this.ComposicionDeInsumo.Type = typeof(Opus.Control.AdministradorReportes.Reportes.ERRecursosComposicion);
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
            this.IncluirMatrices.ValueInfo = "0";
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
            this.Agrupacion.Type = typeof(Opus.Control.AdministradorReportes.Reportes.ERRecursosAgrupacion);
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
            this.Orden.Type = typeof(Opus.Control.AdministradorReportes.Reportes.ERRecursosOrden);
            this.Orden.ValueInfo = "PorClave";
            // 
            // FamiliaConDefault
            // 
            this.FamiliaConDefault.DataMember = "Recurso";
            this.FamiliaConDefault.DisplayName = "FamiliaConDefault";
            this.FamiliaConDefault.Expression = "Iif(Trim([Familia])==?, \'SIN FAMILIA\', [Familia])";
            this.FamiliaConDefault.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.FamiliaConDefault.Name = "FamiliaConDefault";
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // ClaveDesde
            // 
            this.ClaveDesde.Description = "ClaveDesde";
            this.ClaveDesde.Name = "ClaveDesde";
            // 
            // ClaveHasta
            // 
            this.ClaveHasta.Description = "Clave hasta";
            this.ClaveHasta.Name = "ClaveHasta";
            // 
            // ReporteListadoRecursos
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupacion,
            this.PieDeAgrupacion});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.FamiliaConDefault});
            this.DataMember = "Recurso";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ComposicionDeInsumo,
            this.IncluirMateriales,
            this.IncluirManoDeObra,
            this.IncluirEquipo,
            this.IncluirFletes,
            this.IncluirTrabajos,
            this.IncluirMatrices,
            this.Agrupacion,
            this.Orden,
            this.NombreAgrupador,
            this.DatoAgrupador,
            this.ImprimirTodo,
            this.ClaveDesde,
            this.ClaveHasta});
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

        /// <summary>
        /// Parameter bindings to NombreAgrupador and DatoAgrupador are placeholders: the first
        /// becomes fixed label text and the second is rebound to the resource field matching the
        /// chosen grouping.
        /// </summary>
        private void ProcesaTagAgrupador(XRControl control, XRBinding binding)
        {
            // Checking the data source type limits the rewrite to parameter bindings, so a binding
            // to a data field with the same member name is left alone.
            if (binding.DataSource is DevExpress.XtraReports.Native.Parameters.ParametersDataSource && binding.DataMember == "NombreAgrupador")
            {
                // The parameter binding is removed first so it cannot overwrite the text set
                // below.
                control.DataBindings.Remove(binding);

                // The text is read from Agrupacion at the moment the tag is processed, so changing
                // the parameter later does not update the label.
                switch ((ERRecursosAgrupacion) Agrupacion.Value)
                {
                    case ERRecursosAgrupacion.PorTipo:
                        control.Text = "Tipo";
                        break;
                    case ERRecursosAgrupacion.PorFamilia:
                        control.Text = "Familia";
                        break;
                    default:
                        control.Text = "";
                        break;
                }
            }

            // This is a separate check rather than an else branch. A given binding still matches
            // at most one of the two, because the data member names differ.
            if (binding.DataSource is DevExpress.XtraReports.Native.Parameters.ParametersDataSource && binding.DataMember == "DatoAgrupador")
            {
                // The placeholder binding is removed before the replacement is added, so the
                // control never ends up with two Text bindings.
                control.DataBindings.Remove(binding);

                switch ((ERRecursosAgrupacion) Agrupacion.Value)
                {
                    case ERRecursosAgrupacion.PorTipo:
                        // The data member path is relative to the report data object. With
                        // PorTipo, for example, each row shows its resource's TipoRecurso.
                        control.DataBindings.Add(new XRBinding("Text", null, "Recurso.TipoRecurso"));
                        break;
                    case ERRecursosAgrupacion.PorFamilia:
                        control.DataBindings.Add(new XRBinding("Text", null, "Recurso.Familia"));
                        break;
                    default:
                        // Without grouping the control gets a binding with an empty data member.
                        control.DataBindings.Add(new XRBinding("Text", null, ""));
                        break;
                }
            }
        }
        #endregion
    }
}
