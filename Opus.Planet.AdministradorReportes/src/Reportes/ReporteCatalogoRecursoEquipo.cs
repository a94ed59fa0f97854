/*
 * Builds the equipment catalog report. PreparaReporte runs the base preparation and passes
 * NivelDeExplosion_ParseCallback to the base ProcesaTagsEspeciales. The callback rewrites controls
 * bound to the parameter placeholders NombreAgrupador and DatoAgrupador so they match the chosen
 * grouping. It then sets or drops the grouping bands and loads project data into a new
 * DatosReporteCatalogoRecursoEquipo. Next it queries RecursoEquipo rows matching the chosen
 * composition and of type Equipo or Contrato. The dataset is bound to bindingSource while the
 * session is still open.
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
   /// Summary description for ReporteCatalogoRecursoEquipo.
   /// </summary>
   [ReportePublico, DisplayName("Catálogo de equipos")]
   public class ReporteCatalogoRecursoEquipo : ReporteCatalogoRecursosBase
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Gets viewDescriptorName.
      /// </summary>
      public override string viewDescriptorName
      {
         // Shares its view descriptor constant with the cost-per-hour catalog report.
         get { return  Modulo1Const.ViewDescriptorVistaRecursosEquipo; }
      }

      /// <summary>
      /// Initializes a new instance of the ReporteCatalogoRecursoEquipo class.
      /// </summary>
      public ReporteCatalogoRecursoEquipo()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Initializes a new instance of the ReporteCatalogoRecursoEquipo class.
      /// </summary>
      /// <param name="container">Container value.</param>
      public ReporteCatalogoRecursoEquipo(IContainer container)
      {
         // Adding to the container first ties the report's disposal to it; a null container throws
         // before any initialization.
         container.Add(this);

         InitializeComponent();
      }

      /// <summary>
      /// PreparaReporte method.
      /// </summary>
      /// <returns>A bool value.</returns>
      public override bool PreparaReporte()
      {
         // The session wraps everything from base preparation to binding the dataset.
         using (ISession nhSession = ProjectContext.WorkSpaceDataSession.OpenSession())
         {
            base.PreparaReporte();
            // Passes the callback only after base.PreparaReporte, so the Agrupacion value that the
            // callback reads is the one used for this run.
            base.ProcesaTagsEspeciales(new Action<XRControl, XRBinding>(this.NivelDeExplosion_ParseCallback));

            string nombreCampoAgrupacion = null;
            // PorTipo groups by Tipo, PorFamilia by Familia; the default SinAgrupar and any other
            // value leave no field name.
            switch ((ERRecursosAgrupacion)this.Agrupacion.Value)
            {
               case ERRecursosAgrupacion.PorTipo:
               nombreCampoAgrupacion = "Tipo";
               break;
               case ERRecursosAgrupacion.PorFamilia:
               nombreCampoAgrupacion = "Familia";
               break;
            }

            // Replaces the header's group fields with the single chosen column; with no column
            // both group bands are removed from this instance and stay removed.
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
            DatosReporteCatalogoRecursoEquipo ds = new DatosReporteCatalogoRecursoEquipo();

            // Carga los datos del proyecto
            CargaDatosProyecto(ds);

            // Carga los datos de los recursos

            ICriteria criteria = nhSession.CreateCriteria(typeof(RecursoEquipo));

            // The type filter is fixed: only Equipo or Contrato rows, whatever the parameters
            // say.
            Junction tipoRecurso = Restrictions.Disjunction();
            tipoRecurso.Add(Restrictions.Eq("Tipo", TipoDeRecurso.Equipo));
            tipoRecurso.Add(Restrictions.Eq("Tipo", TipoDeRecurso.Contrato));

            // One OR branch per chosen composition; Todos adds both, and a value matching neither
            // leaves this disjunction empty.
            Junction composicion = Restrictions.Disjunction();

            if ((ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Simples
             || (ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Todos)
            {
               composicion.Add(Restrictions.Eq("Composicion", ComposicionDeRecurso.Simple));
            }

            if ((ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Compuestos
             || (ERRecursosComposicion)this.ComposicionDeInsumo.Value == ERRecursosComposicion.Todos)
            {
               composicion.Add(Restrictions.Eq("Composicion", ComposicionDeRecurso.Compuesto));
            }

            // Both filters must hold, e.g. Compuestos gives Composicion = Compuesto AND (Tipo =
            // Equipo OR Tipo = Contrato).
            criteria.Add(Restrictions.And(composicion, tipoRecurso));

            // Anything but PorClave sorts ascending by Descripcion.
            criteria.AddOrder((ERRecursosOrden)this.Orden.Value == ERRecursosOrden.PorClave
                              ? new Order("Clave", true)
                              : new Order("Descripcion", true));

            // The query runs here, while the session is open.
            ds.Recurso = criteria.List<RecursoEquipo>();

            // Carga el dataset en el reporte
            this.bindingSource.DataSource = ds;
         }

         // Reports success unconditionally; any failure above surfaces as an exception instead.
         return true;
      }

      /// <summary>
      /// Dispose method.
      /// </summary>
      /// <param name="disposing">Disposing value.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      #region NivelDeExplosion_ParseCallback

      /// <summary>
      /// NivelDeExplosion_ParseCallback method.
      /// </summary>
      /// <param name="control">Xr control.</param>
      /// <param name="binding">Xr binding.</param>
      private void NivelDeExplosion_ParseCallback(XRControl control, XRBinding binding)
      {
         // A control bound to the parameter member NombreAgrupador loses that binding and gets
         // fixed text: PorTipo gives "Tipo", PorFamilia gives "Familia", and anything else gives
         // an empty string.
         if (binding.DataSource is DevExpress.XtraReports.Native.Parameters.ParametersDataSource && binding.DataMember == "NombreAgrupador")
         {
            control.DataBindings.Remove(binding);

            control.Text = (ERRecursosAgrupacion)this.Agrupacion.Value == ERRecursosAgrupacion.PorTipo
               ? "Tipo"
               : (ERRecursosAgrupacion)this.Agrupacion.Value == ERRecursosAgrupacion.PorFamilia
               ? "Familia"
               : "";
         }

         // A DatoAgrupador binding is removed before the new one is added, so the control ends
         // with a single Text binding. PorTipo binds it to Recurso.Tipo, PorFamilia to the
         // calculated Recurso.FamiliaConDefault, and any other value to an empty data member.
         if (binding.DataSource is DevExpress.XtraReports.Native.Parameters.ParametersDataSource && binding.DataMember == "DatoAgrupador")
         {
            control.DataBindings.Remove(binding);

            control.DataBindings.Add(
               new XRBinding("Text", null,
                             (ERRecursosAgrupacion)this.Agrupacion.Value == ERRecursosAgrupacion.PorTipo
                              ? "Recurso.Tipo"
                              : (ERRecursosAgrupacion)this.Agrupacion.Value == ERRecursosAgrupacion.PorFamilia
                              ? "Recurso.FamiliaConDefault"
                              : ""));
         }
      }

      #endregion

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
         this.TipoEquipo = new DevExpress.XtraReports.Parameters.Parameter();
         this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
         this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
         this.FamiliaConDefault = new DevExpress.XtraReports.UI.CalculatedField();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize) this).BeginInit();
         // 
         // bindingSource
         // 
         this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteCatalogoRecursoEquipo);
         // 
         // EncabezadoDeAgrupacion
         // 
         this.EncabezadoDeAgrupacion.HeightF = 22.91667F;
         this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
         // 
         // PieDeAgrupacion
         // 
         this.PieDeAgrupacion.HeightF = 20.83333F;
         this.PieDeAgrupacion.Name = "PieDeAgrupacion";
         // 
         // ComposicionDeInsumo
         // 
         this.ComposicionDeInsumo.Description = "Composicion de insumos";
         this.ComposicionDeInsumo.Name = "ComposicionDeInsumo";
         this.ComposicionDeInsumo.Type = typeof(ERRecursosComposicion);
         this.ComposicionDeInsumo.ValueInfo = "Ambos";
         // 
         // Agrupacion
         // 
         this.Agrupacion.Description = "Agrupar por";
         this.Agrupacion.Name = "Agrupacion";
         this.Agrupacion.Type = typeof(ERRecursosAgrupacion);
         this.Agrupacion.ValueInfo = "ETipoAgrupacion.SinAgrupar";
         // 
         // Orden
         // 
         this.Orden.Description = "Ordenar por";
         this.Orden.Name = "Orden";
         this.Orden.Type = typeof(ERRecursosOrden);
         this.Orden.ValueInfo = "PorClave";
         // 
         // TipoEquipo
         // 
         this.TipoEquipo.Description = "Tipo de equipo";
         this.TipoEquipo.Name = "TipoEquipo";
         this.TipoEquipo.Type = typeof(ERTipoEquipo);
         this.TipoEquipo.ValueInfo = "Ambos";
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
         // ReporteCatalogoRecursoEquipo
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
            this.Orden,
            this.TipoEquipo});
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
      /// Designer-created members, including the TipoEquipo parameter and the FamiliaConDefault
      /// field that the DatoAgrupador binding targets for family grouping.
      /// </summary>
      private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupacion;
      private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupacion;
      private DevExpress.XtraReports.Parameters.Parameter ComposicionDeInsumo;
      private DevExpress.XtraReports.Parameters.Parameter Agrupacion;
      private DevExpress.XtraReports.Parameters.Parameter Orden;
      private DevExpress.XtraReports.Parameters.Parameter TipoEquipo;
      private DevExpress.XtraReports.UI.CalculatedField NombreAgrupacion;
      private DevExpress.XtraReports.UI.CalculatedField DatoAgrupacion;
      private DevExpress.XtraReports.UI.CalculatedField FamiliaConDefault;
   }
}
