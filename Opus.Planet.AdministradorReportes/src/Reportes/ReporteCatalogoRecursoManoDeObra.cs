/*
 * Builds the labour-resource catalogue report: a DevExpress report whose three parameters choose
 * which RecursoManoDeObra rows are loaded, how they are grouped and how they are ordered.
 * PreparaReporte reads the current parameter values, sets up or removes the group bands, runs an
 * NHibernate criteria query and binds the result to bindingSource through a
 * DatosReporteCatalogoRecursoManoDeObra object. InitializeComponent must run first, since it
 * creates the bands, parameters and calculated fields that PreparaReporte reads. The calculated
 * fields use the Agrupacion parameter again at render time, so the group caption and group value
 * follow the same choice that PreparaReporte made.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate;
using NHibernate.Criterion;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain;
using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Datos;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	/// <summary>
	/// DisplayName supplies the Spanish title "Catálogo de mano de obra" for this report; the band
	/// layout and most other setup come from ReporteCatalogoRecursosBase.
	/// </summary>
	[ DisplayName("Catálogo de mano de obra")]
    [ReportePublico]
    public class ReporteCatalogoRecursoManoDeObra : ReporteCatalogoRecursosBase
	{
        #region Propiedades

        /// <summary>
        /// Regresa el nombre de la vista para este reporte
        /// </summary>
        public override string viewDescriptorName { get { return Modulo1Const.ViewDescriptorVistaRecursosManoDeObra; } }        
        #endregion

        #region Metodos

        public ReporteCatalogoRecursoManoDeObra ( )
        {
            InitializeComponent ( );
        }

        /// <summary>
        /// Registering with the container before InitializeComponent puts this report under that
        /// container's lifetime, so disposing the container also disposes the report.
        /// </summary>
        public ReporteCatalogoRecursoManoDeObra ( IContainer container )
        {
            container.Add ( this );
            InitializeComponent ( );
        }

        /// <summary>
        /// Runs base.PreparaReporte first, then fills and binds the data; it returns true on every
        /// path that completes.
        /// </summary>
        public override bool PreparaReporte ( )
        {
            // The query is listed inside this using block, so the rows are loaded before the
            // session closes.
            using ( ISession session = ProjectContext.WorkSpaceDataSession.OpenSession ( ) )
            {
                base.PreparaReporte ( );
                string field = null;
                // Agrupacion is cast straight to ERRecursosAgrupacion; a value other than PorTipo
                // or PorFamilia, such as the default SinAgrupar, leaves field null.
                switch ( ( ERRecursosAgrupacion ) Agrupacion.Value )
                {
                    case ERRecursosAgrupacion.PorTipo:
                        field = nameof ( Recurso.Tipo );
                        break;
                    case ERRecursosAgrupacion.PorFamilia:
                        field = nameof ( Recurso.Familia );
                        break;
                    default:
                        break;
                }
                if ( field != null )
                {
                    // Clearing first keeps a single group field even if this method runs more than
                    // once on the same instance.
                    this.EncabezadoDeAgrupacion.GroupFields.Clear ( );
                    this.EncabezadoDeAgrupacion.GroupFields.Add ( new GroupField ( field ) );
                }
                else
                {
                    // With no grouping both group bands are taken out of the report; nothing in
                    // this method adds them back afterwards.
                    this.Report.Bands.Remove ( this.EncabezadoDeAgrupacion );
                    this.Report.Bands.Remove ( this.PieDeAgrupacion );
                }
                var datos = new DatosReporteCatalogoRecursoManoDeObra ( );
                this.CargaDatosProyecto ( datos );
                ICriteria query = session.CreateCriteria ( typeof ( RecursoManoDeObra ) );
                var junction = Restrictions.Disjunction ( );
                if ( (ERRecursosComposicion) this.ComposicionDeInsumo.Value == ERRecursosComposicion.Simples ||
                     (ERRecursosComposicion) this.ComposicionDeInsumo.Value == ERRecursosComposicion.Todos )
                {
                    junction.Add ( Restrictions.Eq ( nameof ( RecursoManoDeObra.Composicion ), ComposicionDeRecurso.Simple ) );
                }
                if ( (ERRecursosComposicion) this.ComposicionDeInsumo.Value == ERRecursosComposicion.Compuestos ||
                     (ERRecursosComposicion) this.ComposicionDeInsumo.Value == ERRecursosComposicion.Todos )
                {
                    junction.Add ( Restrictions.Eq ( nameof ( RecursoManoDeObra.Composicion ), ComposicionDeRecurso.Compuesto ) );
                }
                query.Add ( junction );
                // Both sort choices are ascending; any Orden value other than PorClave sorts by
                // Descripcion.
                query.AddOrder ( ( ERRecursosOrden ) this.Orden.Value == ERRecursosOrden.PorClave
                                 ? new Order ( nameof ( RecursoManoDeObra.Clave ), true )
                                 : new Order ( nameof ( RecursoManoDeObra.Descripcion ), true ) );
                // The list goes into datos.Recurso, the member named by DataMember "Recurso",
                // which is what the Detalle band iterates over.
                datos.Recurso = query.List<RecursoManoDeObra> ( );
                // At design time the binding source holds only the data type; here it receives the
                // filled instance that the report prints.
                this.bindingSource.DataSource = datos;
            }

            return true;
        }

        protected override void Dispose ( bool disposing )
        {
            // components is disposed only when managed disposal is requested and the field is
            // non-null; base.Dispose always runs.
            if ( disposing && ( components != null ) )
            {
                components.Dispose ( );
            }
            base.Dispose ( disposing );
        }
        #endregion

        #region Codigo generado por el Diseñador

        private void InitializeComponent ( )
        {
            this.EncabezadoDeAgrupacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupacion = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ComposicionDeInsumo = new DevExpress.XtraReports.Parameters.Parameter();
            this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.FamiliaConDefault = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteCatalogoRecursoManoDeObra);
            // 
            // Detalle
            // 
            this.Detalle.HeightF = 22.91667F;
            // 
            // EncabezadoDeAgrupacion
            // 
            this.EncabezadoDeAgrupacion.HeightF = 20.83333F;
            this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
            // 
            // PieDeAgrupacion
            // 
            this.PieDeAgrupacion.HeightF = 21.875F;
            this.PieDeAgrupacion.Name = "PieDeAgrupacion";
            // 
            // ComposicionDeInsumo
            // 
            this.ComposicionDeInsumo.Description = "Composición de insumos";
            this.ComposicionDeInsumo.Name = "ComposicionDeInsumo";
            this.ComposicionDeInsumo.Type = typeof(ERRecursosComposicion);
            // Defaults: all compositions, no grouping, ordered by key. With SinAgrupar,
            // PreparaReporte removes the group bands.
            this.ComposicionDeInsumo.ValueInfo = "Todos";
            // 
            // Agrupacion
            // 
            this.Agrupacion.Description = "Agrupar por";
            this.Agrupacion.Name = "Agrupacion";
            this.Agrupacion.Type = typeof(ERRecursosAgrupacion);
            this.Agrupacion.ValueInfo = "SinAgrupar";
            // 
            // Orden
            // 
            this.Orden.Description = "Ordenar por";
            this.Orden.Name = "Orden";
            this.Orden.Type = typeof(ERRecursosOrden);
            this.Orden.ValueInfo = "PorClave";
            // 
            // NombreAgrupacion
            // 
            this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion])==1, \'Tipo\', \'Familia\')";
            this.NombreAgrupacion.Name = "NombreAgrupacion";
            // 
            // DatoAgrupacion
            // 
            this.DatoAgrupacion.DataMember = "Recurso";
            // Uses the same integer test as NombreAgrupacion, so the group value is [Tipo] when
            // the value is 1 and FamiliaConDefault otherwise.
            this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion]) == 1, [Tipo], [FamiliaConDefault])";
            this.DatoAgrupacion.Name = "DatoAgrupacion";
            // 
            // FamiliaConDefault
            // 
            this.FamiliaConDefault.DataMember = "Recurso";
            // Replaces a Familia whose trimmed value equals the ? operand with 'SIN FAMILIA', so
            // those rows share one labelled group.
            this.FamiliaConDefault.Expression = "Iif(Trim([Familia])==?, \'SIN FAMILIA\', [Familia])";
            this.FamiliaConDefault.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.FamiliaConDefault.Name = "FamiliaConDefault";
            // 
            // ReporteCatalogoRecursoManoDeObra
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupacion,
            this.PieDeAgrupacion});
            // The calculated fields are registered on the report, and DatoAgrupacion and
            // FamiliaConDefault are bound to the Recurso member so that they are evaluated per
            // resource row.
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
            // Each call moves a band to index 0, so the band moved last ends up first. The final
            // order is Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte,
            // PieDePagina, EncabezadoDeAgrupacion, PieDeAgrupacion.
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

        #endregion

        private IContainer components;
        /// <summary>
        /// The group header and footer exist only while grouping is requested; PreparaReporte
        /// removes both when Agrupacion selects neither Tipo nor Familia.
        /// </summary>
        private GroupHeaderBand EncabezadoDeAgrupacion;
        private GroupFooterBand PieDeAgrupacion;
        private Parameter ComposicionDeInsumo;
        private Parameter Agrupacion;
        private Parameter Orden;
        private CalculatedField NombreAgrupacion;
        private CalculatedField DatoAgrupacion;
        private CalculatedField FamiliaConDefault;
    }
}
