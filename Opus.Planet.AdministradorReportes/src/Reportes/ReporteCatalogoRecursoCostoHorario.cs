/*
 * Builds the cost-per-hour resource catalog. PreparaReporte opens an NHibernate session and runs
 * the base preparation. It sets up or removes the grouping bands from the Agrupacion parameter and
 * fills a new DatosReporteCatalogoRecursoCostoHorario with project data. It then adds the
 * CostoHorario rows, filtered by composition and sorted by key or description. The filled dataset
 * replaces the design-time type on bindingSource only after the session has been closed.
 */
namespace Opus.Planet.AdministradorReportes.Reportes
{
   using System;
   using System.ComponentModel;

   using DevExpress.XtraReports.Parameters;
   using DevExpress.XtraReports.UI;

   using JalreRex.Commons.Services.Reporting.Custom;

   using NHibernate;
   using NHibernate.Linq;
   using NHibernate.Criterion;

   using Opus.BusinessDomain;
   using Opus.BusinessDomain.Recursos;

   using Opus.Planet.AdministradorReportes.Datos;

   using Opus.Commons.Services;

   /// <summary>
   /// Summary description for ReporteCatalogoRecursoCostoHorario.
   /// </summary>
   [DisplayName("Catálogo de costos horarios")]
   [ReportePublico]
   public class ReporteCatalogoRecursoCostoHorario : ReporteCatalogoRecursosBase
   {
      /// <summary>
      /// Guarda una instancia de la clase DatosReporteCatalogoRecursoCostoHorario, que contiene la informacion necesaria
      /// que sera mostrada en el reporte.
      /// </summary>
      private DatosReporteCatalogoRecursoCostoHorario datosReporte = null;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Gets viewDescriptorName.
      /// </summary>
      public override string viewDescriptorName
      {
         // Returns the same view descriptor constant as the equipment catalog report.
         get { return  Modulo1Const.ViewDescriptorVistaRecursosEquipo; }
      }

      /// <summary>
      /// Initializes a new instance of the ReporteCatalogoRecursoCostoHorario class.
      /// </summary>
      public ReporteCatalogoRecursoCostoHorario()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Initializes a new instance of the ReporteCatalogoRecursoCostoHorario class.
      /// </summary>
      /// <param name="container">Container value.</param>
      public ReporteCatalogoRecursoCostoHorario(System.ComponentModel.IContainer container)
      {
         // The container is joined before InitializeComponent, so disposing the container also
         // disposes this report; a null container throws here.
         container.Add(this);

         InitializeComponent();
      }

      /// <summary>
      /// PreparaReporte method.
      /// </summary>
      /// <returns>A bool value.</returns>
      public override bool PreparaReporte()
      {
         // The session only covers the base preparation and the query; binding the data happens
         // after it is disposed.
         using (ISession nhSession = ProjectContext.WorkSpaceDataSession.OpenSession())
         {
            base.PreparaReporte();

            string nombreCampoAgrupacion = null;
            // Only PorTipo and PorFamilia set a field name; the designer default SinAgrupar, or
            // any other value, leaves it null.
            switch ((ERRecursosAgrupacion)this.Agrupacion.Value)
            {
               case ERRecursosAgrupacion.PorTipo:
               nombreCampoAgrupacion = "Tipo";
               break;
               case ERRecursosAgrupacion.PorFamilia:
               nombreCampoAgrupacion = "Familia";
               break;
            }

            // With a field name, the header groups rows by that column, replacing any earlier
            // group field. Without one, both group bands are taken out of this report instance, so
            // they stay removed if PreparaReporte runs again.
            if (nombreCampoAgrupacion != null)
            {
               this.EncabezadoDeAgrupacion.GroupFields.Clear();
               this.EncabezadoDeAgrupacion.GroupFields.Add(new GroupField(nombreCampoAgrupacion));
            }
            else
            {
               this.Report.Bands.Remove(this.EncabezadoDeAgrupacion);
               this.Report.Bands.Remove(this.PieDeAgrupacion);
            }

            // Instancia del dataset
            datosReporte = new DatosReporteCatalogoRecursoCostoHorario();

            // Carga los datos del proyecto
            CargaDatosProyecto(datosReporte);

            // Carga los datos de los recursos
            ICriteria criteria = nhSession.CreateCriteria(typeof(CostoHorario));

            // Each selected composition adds one OR branch: Simples gives one, Compuestos one,
            // Todos both. A value matching neither leaves the disjunction empty.
            Junction disjunction = Restrictions.Disjunction();

            if ((ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Simples
             || (ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Todos)
            {
               disjunction.Add(Restrictions.Eq("Composicion", ComposicionDeRecurso.Simple));
            }

            if ((ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Compuestos
             || (ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Todos)
            {
               disjunction.Add(Restrictions.Eq("Composicion", ComposicionDeRecurso.Compuesto));
            }

            criteria.Add(disjunction);

            // Any Orden value other than PorClave sorts ascending by Descripcion.
            criteria.AddOrder((ERRecursosOrden)this.Orden.Value == ERRecursosOrden.PorClave
                              ? new Order("Clave", true)
                              : new Order("Descripcion", true));

            // List runs the query while the session is still open.
            datosReporte.Recurso = criteria.List<CostoHorario>();
         }

         this.bindingSource.DataSource = datosReporte;

         return true;
      }

      /// <summary>
      /// Dispose method.
      /// </summary>
      /// <param name="disposing">Disposing value.</param>
      protected override void Dispose(bool disposing)
      {
         // Disposes designer components only on explicit disposal, then lets the base release its
         // own resources.
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      #region Report Designer generated code

      /// <summary>
      /// InitializeComponent method.
      /// </summary>
      private void InitializeComponent()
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
         this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteCatalogoRecursoCostoHorario);
         // 
         // EncabezadoDeAgrupacion
         // 
         this.EncabezadoDeAgrupacion.HeightF = 22.91667F;
         this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
         // 
         // PieDeAgrupacion
         // 
         this.PieDeAgrupacion.HeightF = 22.91667F;
         this.PieDeAgrupacion.Name = "PieDeAgrupacion";
         // 
         // ComposicionDeInsumo
         // 
         this.ComposicionDeInsumo.Description = "Composición de insumos";
         this.ComposicionDeInsumo.Name = "ComposicionDeInsumo";
         this.ComposicionDeInsumo.Type = typeof(ERRecursosComposicion);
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
         this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion]) == 1, [Tipo], [FamiliaConDefault])";
         this.DatoAgrupacion.Name = "DatoAgrupacion";
         // 
         // FamiliaConDefault
         // 
         this.FamiliaConDefault.DataMember = "Recurso";
         this.FamiliaConDefault.Expression = "Iif(Trim([Familia])==?, \'SIN FAMILIA\', [Familia])";
         this.FamiliaConDefault.FieldType = DevExpress.XtraReports.UI.FieldType.String;
         this.FamiliaConDefault.Name = "FamiliaConDefault";
         // 
         // ReporteCatalogoRecursoCostoHorario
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

      #endregion

      /// <summary>
      /// Designer-created members: the two group bands, the three query parameters, and calculated
      /// fields in which NombreAgrupacion and DatoAgrupacion choose Tipo when Agrupacion converts
      /// to 1, and otherwise the family name or FamiliaConDefault.
      /// </summary>
      private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupacion;
      private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupacion;
      private DevExpress.XtraReports.Parameters.Parameter ComposicionDeInsumo;
      private DevExpress.XtraReports.Parameters.Parameter Agrupacion;
      private DevExpress.XtraReports.Parameters.Parameter Orden;
      private DevExpress.XtraReports.UI.CalculatedField NombreAgrupacion;
      private DevExpress.XtraReports.UI.CalculatedField DatoAgrupacion;
      private DevExpress.XtraReports.UI.CalculatedField FamiliaConDefault;
   }
}
