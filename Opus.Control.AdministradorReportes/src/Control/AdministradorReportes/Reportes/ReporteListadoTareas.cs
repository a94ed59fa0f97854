/*
 * Builds a task listing of concept rows. It loads tasks that have a parent and generates WBS codes
 * for them. Unless print-all is set, it narrows the rows to an inclusive WBS range, then orders
 * them by WBS, Clave or Descripcion according to the Orden parameter. The same loader feeds the
 * lookup lists for the two range parameters, and VerificaCheck disables those range editors while
 * the print-all box is checked.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain.PlanDeEjecucion;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate;
using NHibernate.Criterion;
using JalreRex.Domain;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;


namespace Opus.Control.AdministradorReportes.Reportes
{
    [ReportePublicoAttribute]
    [DisplayName("Reporte listado de tareas")]
    public class ReporteListadoTareas : ReporteModulo2Base
    {
        /// <summary>
        /// Created once per report instance, so repeated PreparaReporte calls refill the same
        /// object.
        /// </summary>
        private DatosReporteListadoTareas datosReporte = new DatosReporteListadoTareas();
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.Parameters.Parameter Orden;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter ClaveDesde;
        private DevExpress.XtraReports.Parameters.Parameter ClaveHasta;


        public ReporteListadoTareas()
        {

            InitializeComponent();
        }

        public ReporteListadoTareas(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
                      
            base.PreparaReporte();

            CargaDatosProyecto(datosReporte);

            

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var listaTareas = this.CargaDataSource();

                // WBS codes are generated over the full list before non-Concepto rows are dropped,
                // so parent rows still shape the codes their children receive.
                ServicioReportesWBS<Tarea, int, TipoRenglon>.GenerarWBS(listaTareas, c => c.Indice, JalreRex.Domain.TipoRenglon.SubTitulo);
                listaTareas = listaTareas.Where(r => r.Tipo == TipoRenglon.Concepto)
                    .OrderBy(r => r.WBS).ToList();

     

                // Convert.ToBoolean turns a null value into false, so an unset ImprimirTodo
                // applies the range filter.
                if (!Convert.ToBoolean(Parameters["ImprimirTodo"].Value))
                {
                    // A missing or empty parameter falls back to the first WBS code (none when no
                    // concept rows remain, and then nothing is compared).
                    string claveInicial = Parameters["ClaveDesde"] != null && !string.IsNullOrEmpty(Convert.ToString(Parameters["ClaveDesde"].Value)) ? Parameters["ClaveDesde"].Value.ToString() :
                               listaTareas.FirstOrDefault()?.WBS;

                    // A missing or empty parameter falls back to the last WBS code (none when no
                    // concept rows remain).
                    string claveFinal = Parameters["ClaveHasta"] != null && !string.IsNullOrEmpty(Convert.ToString(Parameters["ClaveHasta"].Value)) ? Parameters["ClaveHasta"].Value.ToString() :
                     listaTareas.LastOrDefault()?.WBS;

                    // Bounds are inclusive text comparisons, not numeric ones. For example, with
                    // range "1.2" to "1.4", "1.2.1" is kept but "1.4.1" is dropped because it
                    // sorts after "1.4". Also, "1.10" sorts before "1.9".
                    listaTareas = listaTareas.Where(r => claveInicial.CompareTo(r.WBS) <= 0 &&
                        (claveFinal).CompareTo(r.WBS) >= 0 && r.Tipo == TipoRenglon.Concepto).OrderBy(r => r.WBS).ToList();
                }

                // PorWBS keeps the WBS order built above, PorClave sorts by Clave, and any other
                // Orden value sorts by Descripcion.
                if ((ERConceptosOrden)Orden.Value != ERConceptosOrden.PorWBS)
                {
                    datosReporte.Tarea = (ERConceptosOrden)Orden.Value == ERConceptosOrden.PorClave ? listaTareas.Where(r => r.Tipo == TipoRenglon.Concepto).OrderBy(r => r.Clave).ToList() :
                        listaTareas.Where(r => r.Tipo == TipoRenglon.Concepto).OrderBy(r => r.Descripcion).ToList();
                }
                else
                {
                    datosReporte.Tarea = listaTareas;
                   
                    
                }
                bindingSource.DataSource = datosReporte;
            }
            

            return true;
        }

        /// <summary>
        /// Opens its own session and returns a fully listed result. The single-member disjunction
        /// amounts to requiring Padre to be set, so rows without a parent are never loaded.
        /// </summary>
        private IList<Tarea> CargaDataSource()
        {
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                ICriteria QueryOver = session.CreateCriteria<Tarea>();

                Disjunction owner = Restrictions.Disjunction();
                owner.Add(Restrictions.IsNotNull("Padre"));
                QueryOver.Add(owner);


                IList<Tarea> listaTareas = QueryOver.List<Tarea>();
                return listaTareas;
               
      
            }
        }



        /// <summary>
        /// Ignores parameterName and returns all loaded rows ordered by WBS, including non-Concepto
        /// rows that the report body filters out, so a range can be chosen at any row.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName)
        {
                using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
                {
                    var listaTareas = this.CargaDataSource();

                    ServicioReportesWBS<Tarea, int, TipoRenglon>.GenerarWBS(listaTareas, c => c.Indice, JalreRex.Domain.TipoRenglon.SubTitulo);
                    listaTareas = listaTareas
                        .OrderBy(r => r.WBS).ToList();


                    return listaTareas;
                }
        }

        /// <summary>
        /// Only the two range parameters get lookup columns; every other parameter gets an empty
        /// list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            List<LookUpColumnInfo> lista = new List<LookUpColumnInfo>();
            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta")
            {
                lista.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                lista.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
                lista.Add(new LookUpColumnInfo("WBS", 0, "WBS"));
            }
            return lista;
        }


        /// <summary>
        /// Index 0 is read as the print-all check box, and indexes 1 and 2 as the range editors.
        /// They are disabled while it is checked because the range is then ignored.
        /// </summary>
        protected override void VerificaCheck()
        {
            ListInfo[1].Editor.Enabled = !((ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked);
            ListInfo[2].Editor.Enabled = !((ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked);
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
        /// Orden defaults to PorClave and ImprimirTodo to False. ClaveDesde and ClaveHasta get no
        /// type or default here, so they start empty and fall back to the first and last WBS codes.
        /// </summary>
        private void InitializeComponent()
        {
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReporteListadoTareas);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // Orden
            // 
            this.Orden.Description = "Ordenar por";
            this.Orden.Name = "Orden";
            this.Orden.Type = typeof(ERConceptosOrden);
            this.Orden.ValueInfo = "PorClave";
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
            this.ClaveDesde.Description = "Clave desde";
            this.ClaveDesde.Name = "ClaveDesde";
            // 
            // ClaveHasta
            // 
            this.ClaveHasta.Description = "Clave hasta";
            this.ClaveHasta.Name = "ClaveHasta";
            // 
            // ReporteListadoTareas
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataMember = "Tarea";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodo,
            this.ClaveDesde,
            this.ClaveHasta,
            this.Orden});
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }


}
}
