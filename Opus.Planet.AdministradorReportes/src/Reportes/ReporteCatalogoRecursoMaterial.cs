/*
 * Builds the material catalog report. InitializeComponent declares the three parameters
 * (composition, grouping, order), the group bands and the calculated fields. PreparaReporte then
 * reads those parameter values, sets up or removes the group bands, and queries the material
 * resources through NHibernate with a composition filter and a sort order. It binds the result to
 * bindingSource. The calculated fields read the same Agrupacion parameter to choose the group
 * label and the grouped value.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate;
using NHibernate.Criterion;
using Opus.BusinessDomain.Recursos;
using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Datos;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte con el catálogo de recursos
    /// </summary>
    [DisplayName("Catálogo de materiales")]
    [ReportePublico]
    public class ReporteCatalogoRecursoMaterial : ReporteCatalogoRecursosBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Report parameters read as enum values in PreparaReporte to filter, group and sort the
        /// query.
        /// </summary>
        private Parameter ComposicionDeInsumo;
        private Parameter Agrupacion;
        private Parameter Orden;
        private GroupHeaderBand EncabezadoDeAgrupacion;
        private GroupFooterBand PieDeAgrupacion;
        /// <summary>
        /// Calculated fields bound to the Recurso member that supply the group caption and the
        /// grouped value.
        /// </summary>
        private CalculatedField NombreAgrupacion;
        private CalculatedField DatoAgrupacion;
        private CalculatedField FamiliaConDefault;

        #region Métodos Públicos

        public override string viewDescriptorName
        {
            get { return Modulo1Const.ViewDescriptorVistaRecursosMateriales; }
        }

        #region Constructores

        public ReporteCatalogoRecursoMaterial()
        {
            InitializeComponent();
        }

        public ReporteCatalogoRecursoMaterial(System.ComponentModel.IContainer container)
        {
            // Registering with the container lets the container dispose this report along with it.
            container.Add(this);
            InitializeComponent();
        }

        #endregion Constructores

        /// <summary>
        /// Prepara el objeto de acuerdo con el contexto de proyecto asignado
        /// </summary>
        /// <returns></returns>
        public override bool PreparaReporte()
        {
            // The session stays open until the list is loaded and is disposed when the using block
            // ends.
            using (ISession sesion = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();

                string campoAOrdenar = null;

                // Only PorTipo and PorFamilia set a group field. Any other value leaves
                // campoAOrdenar null and takes the branch that removes the bands.
                switch ((ERRecursosAgrupacion)Agrupacion.Value)
                {
                    case ERRecursosAgrupacion.PorTipo:
                        campoAOrdenar = "Tipo";
                        break;

                    case ERRecursosAgrupacion.PorFamilia:
                        campoAOrdenar = "Familia";
                        break;
                }

                if (campoAOrdenar != null)
                {
                    EncabezadoDeAgrupacion.GroupFields.Clear();
                    EncabezadoDeAgrupacion.GroupFields.Add(new GroupField(campoAOrdenar));
                }
                else
                {
                    // Without a group field, the header and footer bands are removed so the detail
                    // rows print ungrouped.
                    Report.Bands.Remove(this.EncabezadoDeAgrupacion);
                    Report.Bands.Remove(this.PieDeAgrupacion);
                }

                var datosReporte = new DatosReporteCatalogoRecursoMaterial();

                CargaDatosProyecto(datosReporte);

                ICriteria criteriaRecursos = sesion.CreateCriteria(typeof(RecursoMaterial));

                var composicion = (ERRecursosComposicion)ComposicionDeInsumo.Value;

                // The disjunction ORs its restrictions. An integer value of 0 adds both checks, so
                // both Simple and Compuesto materials match.
                Junction filtroComposicion = Restrictions.Disjunction();
                if (composicion == ERRecursosComposicion.Simples || (int)composicion == 0)
                {
                    filtroComposicion.Add(Restrictions.Eq("Composicion", ComposicionDeRecurso.Simple));
                }
                if (composicion == ERRecursosComposicion.Compuestos || (int)composicion == 0)
                {
                    filtroComposicion.Add(Restrictions.Eq("Composicion", ComposicionDeRecurso.Compuesto));
                }
                criteriaRecursos.Add(filtroComposicion);

                var ordenCatalogo = (ERRecursosOrden)Orden.Value;

                // Integer value 0 sorts ascending by Clave. Any other value sorts ascending by
                // Descripcion.
                criteriaRecursos.AddOrder((int)ordenCatalogo == 0 ? new Order("Clave", true) : new Order("Descripcion", true));

                // List runs the query while the session is still open.
                datosReporte.Recurso = criteriaRecursos.List<RecursoMaterial>();

                bindingSource.DataSource = datosReporte;
            }

            return true;
        }

        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);

        }

        protected override void CollectReferences(ref string references)
        {
            base.CollectReferences(ref references);
        }

        #endregion Métodos Públicos

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the parameters, bands and calculated fields. An Agrupacion value of 1 makes the
        /// calculated fields group by Tipo with the caption 'Tipo'. Any other value uses
        /// FamiliaConDefault with the caption 'Familia', and FamiliaConDefault shows 'SIN FAMILIA'
        /// when the family is blank.
        /// </summary>
        private void InitializeComponent()
        {
            this.ComposicionDeInsumo = new DevExpress.XtraReports.Parameters.Parameter();
            this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeAgrupacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupacion = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.FamiliaConDefault = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // bindingSource
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteCatalogoRecursoMaterial);
            // ComposicionDeInsumo
            this.ComposicionDeInsumo.Description = "Composición de insumos";
            this.ComposicionDeInsumo.Name = "ComposicionDeInsumo";
            this.ComposicionDeInsumo.Type = typeof(ERRecursosComposicion);
            this.ComposicionDeInsumo.ValueInfo = "Ambos";
            // Agrupacion
            this.Agrupacion.Description = "Agrupar por";
            this.Agrupacion.Name = "Agrupacion";
            this.Agrupacion.Type = typeof(ERRecursosAgrupacion);
            this.Agrupacion.ValueInfo = "ETipoAgrupacion.SinAgrupar";
            // Orden
            this.Orden.Description = "Ordenar por";
            this.Orden.Name = "Orden";
            this.Orden.Type = typeof(ERRecursosOrden);
            this.Orden.ValueInfo = "PorClave";
            // EncabezadoDeAgrupacion
            this.EncabezadoDeAgrupacion.HeightF = 21.875F;
            this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
            // PieDeAgrupacion
            this.PieDeAgrupacion.HeightF = 22.91667F;
            this.PieDeAgrupacion.Name = "PieDeAgrupacion";
            // NombreAgrupacion
            this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion])==1, 'Tipo', 'Familia')";
            this.NombreAgrupacion.Name = "NombreAgrupacion";
            // DatoAgrupacion
            this.DatoAgrupacion.DataMember = "Recurso";
            this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion]) == 1, [Tipo], [FamiliaConDefault])";
            this.DatoAgrupacion.Name = "DatoAgrupacion";
            // FamiliaConDefault
            this.FamiliaConDefault.DataMember = "Recurso";
            this.FamiliaConDefault.Expression = "Iif(Trim([Familia])==?, 'SIN FAMILIA', [Familia])";
            this.FamiliaConDefault.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.FamiliaConDefault.Name = "FamiliaConDefault";
            // ReporteCatalogoRecursoMaterial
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
            this.DataMember = "Recurso";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ComposicionDeInsumo,
            this.Agrupacion,
            this.Orden});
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
