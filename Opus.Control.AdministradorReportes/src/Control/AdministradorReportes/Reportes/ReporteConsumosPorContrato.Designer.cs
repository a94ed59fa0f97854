namespace Opus.Control.AdministradorReportes.Reportes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using JalreRex.Commons.Services.Reporting.Custom;
    using global::Opus.Control.Domain.Contratos;
    using NHibernate.Criterion;

    /// <summary>
    /// <para>
    /// Propiedades de parámetros externos que permiten la configuración del reporte <see cref="ReporteConsumosPorContrato"/>
    /// </para> 
    /// </summary>
    [DisplayName("Reporte consumos por contrato")]
    [ReportePublicoAttribute]
    public class ReporteConsumosPorContrato : ReporteModulo2Base
    {
        #region Propiedades
        private AdministradorReportes.Datos.DatosReporteConsumo datosReporte;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Movimientos;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter Contratos;
        #endregion

        #region Constructores
        /// <summary>
        /// <para>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteConsumosPorContrato"/>
        /// </para>
        /// </summary>
        public ReporteConsumosPorContrato()
        {
            this.datosReporte = new AdministradorReportes.Datos.DatosReporteConsumo();
            this.InitializeComponent();
        }

        /// <summary>
        /// <para>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteConsumosPorContrato"/>
        /// </para>
        /// <param name="container">
        /// Define una colección de componentes proporcionada por <see cref="IContainer"/>
        /// </param>
        /// </summary>
        public ReporteConsumosPorContrato(IContainer container)
        {
            this.datosReporte = new AdministradorReportes.Datos.DatosReporteConsumo();
            container.Add(this);
            this.InitializeComponent();
        }
        #endregion

        #region Metodos y Eventos
        /// <summary>
        /// <para>
        /// Carga los Eager y prepara para dibujar el reporte
        /// </para>
        /// </summary>
        /// <returns>
        /// Retorna <see cref="T:bool"/>
        /// <list type="bullet">
        /// <item>
        /// <see cref="T:bool"/> true, cuando el dialogo de configuración no fue cancelado y false en otro caso
        /// </item>
        /// </list>
        /// </returns>
        public override bool PreparaReporte()
        {
            this.CargaDatosProyecto(this.datosReporte);
            base.PreparaReporte();
            this.datosReporte.Contrato = this.CargaDataSource();
            this.bindingSource.DataSource = this.datosReporte;
            this.DataSourceRowChanged += this.Reporte_DataSourceRowChanged;
            return true;
        }

        /// <summary>
        /// <para>
        /// Manejador del evento que ocurre cuando el control IBindingListView <see cref="Band.DataSource"/> ha seleccionado una nueva row <see cref="IList"/>
        /// </para>
        /// <param name="sender">
        /// Define el objecto que produjo el evento de cambio de row
        /// </param>
        /// <param name="e">
        /// Contiene los parámetros que el usuario pasa a este manejador de evento
        /// <list type="bullet">
        /// <item>
        /// <see cref="DataSourceRowEventArgs.CurrentRow"/> Define la posición del row que ha sido seleccionado de la lista
        /// </item>
        /// <item>
        /// <see cref="DataSourceRowEventArgs.Report"/> Define el reporte
        /// </item>
        /// </list>
        /// </param>
        /// </summary>
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            var posicion = e.CurrentRow;
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var contrato = this.datosReporte.Contrato[posicion];
                var movimientos = session.CreateCriteria<global::Opus.Control.Domain.Consumos.Consumo>()
                    .Add(Restrictions.Eq("Contrato", contrato))
                    .List<global::Opus.Control.Domain.Consumos.Consumo>();
                this.datosReporte.Consumo.Clear();
                movimientos.ToList().ForEach(c => this.datosReporte.Consumo.Add(c));
            }
        }

        /// <summary>
        /// <para>
        /// Metodo que recupera de la sesión lo necesario para crear las filas del reporte
        /// </para>
        /// <list type="bullet">
        /// <item>
        /// <see cref="NHibernate.ICriteria"/>, se utiliza la sesión nh que fue creada junto con al información, mediante la llamada a la base de datos se recuperan los datos
        /// </item>
        /// </list>
        /// </summary>
        /// <returns>
        /// Retorna <see cref="IList"/>
        /// <list type="bullet">
        /// <item>
        /// <see cref="IList"/>Colección de contratos 
        /// </item>
        /// </list>
        /// </returns>
        private IList<Contrato> CargaDataSource()
        {
            IList<Contrato> contratos;
            var imprimirTodo = Convert.ToBoolean(this.Parameters["ImprimirTodo"].Value);
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var criterio = session.CreateCriteria<Contrato>()
                    .Add(Restrictions.Or(Restrictions.Or(Restrictions.Eq("TipoContrato", TipoContrato.Campo), Restrictions.Eq("TipoContrato", TipoContrato.CampoInstalacion)), Restrictions.Eq("TipoContrato", TipoContrato.Adicional)));
                if (!imprimirTodo)
                {
                    var contratosSeleccionados = this.Parameters["Contratos"] != null ? this.Parameters["Contratos"].Value.ToString() : string.Empty;
                    var contratosList = contratosSeleccionados.Replace(" ", string.Empty).Split(',');
                    criterio.Add(Restrictions.In("Clave", contratosList));
                }

                contratos = criterio.List<Contrato>();
            }

            return contratos;
        }

        /// <summary>
        /// <para>
        /// Metodo que obtiene el origen datos para el parámetro
        /// </para>
        /// <param name="parameterName">
        /// Define el nombre del parámetro
        /// </param>
        /// </summary>
        /// <returns>
        /// Retorna <see cref="Object"/>
        /// <list type="bullet">
        /// <item>
        /// <see cref="Object"/> Objecto que contiene el origen de datos 
        /// </item>
        /// </list>
        /// </returns>
        protected override object GetParameterDataSource(string parameterName)
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var criterio = session.CreateCriteria<Contrato>()
                    .Add(Restrictions.Or(Restrictions.Or(Restrictions.Eq("TipoContrato", TipoContrato.Campo), Restrictions.Eq("TipoContrato", TipoContrato.CampoInstalacion)), Restrictions.Eq("TipoContrato", TipoContrato.Adicional)));
                var contratos = criterio.List<Contrato>();
                return contratos;
            }
        }

        /// <summary>
        /// <para>
        /// Metodo que crea un <see cref="LookUpEdit"/> para mostrar la lista de las clave de contrato y obtener una valor, este se utiliza si el origen de datos no es null
        /// </para>
        /// <param name="parameterName">
        /// Define el nombre del parámetro
        /// </param>
        /// </summary>
        /// <returns>
        /// Retorna <see cref="List{LookUpColumnInfo}"/>
        /// <list type="bullet">
        /// <item>
        /// <see cref="List{LookUpColumnInfo}"/> Contiene las columnas que se van a mostrar en el <see cref="LookUpEdit"/> de donde se elegiran los valores para la consulta
        /// </item>
        /// </list>
        /// </returns>
        protected override System.Collections.Generic.List<DevExpress.XtraEditors.Controls.LookUpColumnInfo> GetParameterList(string parameterName)
        {
            var listaColumnInfo = new System.Collections.Generic.List<DevExpress.XtraEditors.Controls.LookUpColumnInfo>();
            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta")
            {
                listaColumnInfo.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Clave", 0, "Clave"));
                listaColumnInfo.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Descripcion", 0, "Descripcion"));
            }
            return listaColumnInfo;
        }

        /// <summary>
        /// <para>
        /// Metodo que recibe por parametro todos los check de valor boleano y realiza las acciones correspondientes
        /// </para>
        /// </summary>
        protected override void VerificaCheck()
        {
            this.ListInfo[1].Editor.Enabled = !(this.ListInfo[0].Editor as CheckEdit).Checked;
        }

        /// <summary>
        /// <para>
        /// Método que libera los recursos no administrados y opcionalmente libera los recursor administrados.
        /// </para>
        /// <param name="disposing">
        /// <list type="bullet">
        /// <item>
        /// <see cref="T:bool" /> True para liberar los recursos administrados y no administrados; false para liberar solo los recursos no administrados.
        /// </item>
        /// </list>
        /// </param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// <para>
        /// Método que revisa y crea los controles y sus datos
        /// </para>
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Movimientos = new DevExpress.XtraReports.UI.DetailBand();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.Contratos = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteConsumo);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Movimientos});
            this.DetailReport.DataMember = "Consumo";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Movimientos
            // 
            this.Movimientos.HeightF = 19.79167F;
            this.Movimientos.Name = "Movimientos";
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imnprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // Contratos
            // 
            this.Contratos.Description = "Contratos";
            this.Contratos.Name = "Contratos";
            // 
            // ReporteConsumosPorContrato
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport});
            this.Bookmark = "ReporteConsumosPorContrato";
            this.DataMember = "Contrato";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodo,
            this.Contratos});
            this.Version = "13.2";
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
