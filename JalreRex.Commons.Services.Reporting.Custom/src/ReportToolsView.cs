using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Excel = Microsoft.Office.Interop.Excel;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Herramientas de diseño del reporte en Excel: lista las bandas, los campos y los parámetros del
    /// reporte y, con doble clic, escribe su marca en la hoja tal como la lee
    /// ServicioTraduccionExcelAReporte: la banda {Nombre} en la columna A del renglón de la celda
    /// activa, el campo [Nombre] o el parámetro [Parámetros.Nombre] en la celda activa.
    /// </summary>
    public class ReportToolsView : UserControl
    {
        /// <summary>
        /// Nombre con que la hoja llama a los parámetros del reporte, el mismo que usa la traducción.
        /// </summary>
        private const string NameParametersDatasource = "Parámetros";

        /// <summary>
        /// Niveles de campos que se listan bajo el origen de datos (los campos y los de sus objetos).
        /// </summary>
        private const int NivelesDeCampos = 2;

        /// <summary>
        /// Es el Excel donde se diseña el reporte.
        /// </summary>
        private Excel.Application application;

        private Label lblReporte;
        private TreeView tvHerramientas;

        /// <summary>
        /// Crea la instancia de la clase ReportToolsView
        /// </summary>
        public ReportToolsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Muestra las bandas, los campos y los parámetros del reporte a diseñar.
        /// </summary>
        /// <param name="application">El Excel donde se diseña</param>
        /// <param name="servicioReportesUsuario">El servicio que cargó el reporte</param>
        /// <param name="report">El reporte cargado para diseño</param>
        /// <param name="filePathReportCfg">El archivo de configuración del reporte</param>
        public void Initialize(Excel.Application application, ServicioReportesUsuario servicioReportesUsuario, ReportTelrovikBase report, string filePathReportCfg)
        {
            this.application = application;
            ReportCfg reportCfg = servicioReportesUsuario.LoadConfigurationReport(filePathReportCfg);
            this.lblReporte.Text = string.IsNullOrEmpty(reportCfg.Description) ? Path.GetFileNameWithoutExtension(filePathReportCfg) : reportCfg.Description;

            this.tvHerramientas.BeginUpdate();
            this.tvHerramientas.Nodes.Clear();
            AgregaBandas(this.tvHerramientas.Nodes.Add("Bandas"), report.Bands);
            TreeNode campos = this.tvHerramientas.Nodes.Add("Campos");
            AgregaCampos(campos, "", ListBindingHelper.GetListItemProperties(report.DataSource), NivelesDeCampos);
            foreach (CalculatedField field in report.CalculatedFields)
                AgregaMarca(campos, field.DisplayName ?? field.Name, "[" + (field.DisplayName ?? field.Name) + "]");
            TreeNode parametros = this.tvHerramientas.Nodes.Add(NameParametersDatasource);
            foreach (Parameter parameter in report.Parameters)
                AgregaMarca(parametros, parameter.Description ?? parameter.Name, "[" + NameParametersDatasource + "." + parameter.Name + "]");
            foreach (TreeNode node in this.tvHerramientas.Nodes)
                node.Expand();
            this.tvHerramientas.EndUpdate();
        }

        /// <summary>
        /// Agrega las bandas, sus sub-bandas y las de sus reportes de detalle.
        /// </summary>
        private void AgregaBandas(TreeNode parent, BandCollection bands)
        {
            foreach (Band band in bands)
            {
                TreeNode node = AgregaMarca(parent, band.Name, "{" + band.Name + "}");
                foreach (SubBand subBand in band.SubBands)
                    AgregaMarca(node, subBand.Name, "{" + subBand.Name + "}");
                if (band is DetailReportBand detailReportBand)
                    AgregaBandas(node, detailReportBand.Bands);
            }
        }

        /// <summary>
        /// Agrega los campos por su nombre a mostrar, que es como los busca la traducción; los de
        /// un objeto o de los elementos de una lista van bajo él, con la ruta "Objeto.Campo".
        /// </summary>
        private void AgregaCampos(TreeNode parent, string ruta, PropertyDescriptorCollection properties, int niveles)
        {
            foreach (PropertyDescriptor property in properties)
            {
                string rutaCampo = ruta + property.DisplayName;
                TreeNode node = AgregaMarca(parent, property.DisplayName, "[" + rutaCampo + "]");
                if (niveles > 1 && !property.PropertyType.IsValueType && property.PropertyType != typeof(string))
                    AgregaCampos(node, rutaCampo + ".", TypeDescriptor.GetProperties(TipoDeElemento(property.PropertyType)), niveles - 1);
            }
        }

        /// <summary>
        /// El tipo de los elementos de una lista, o el tipo mismo si no es lista.
        /// </summary>
        private static Type TipoDeElemento(Type tipo)
        {
            Type lista = tipo.GetInterface(typeof(IEnumerable<>).Name);
            return lista != null ? lista.GetGenericArguments()[0] : tipo;
        }

        private static TreeNode AgregaMarca(TreeNode parent, string text, string marca)
        {
            TreeNode node = parent.Nodes.Add(text);
            node.Tag = marca;
            return node;
        }

        /// <summary>
        /// Escribe la marca del nodo en la hoja: una banda en la columna A del renglón de la celda
        /// activa, lo demás en la celda activa.
        /// </summary>
        private void tvHerramientas_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            string marca = e.Node.Tag as string;
            Excel.Range celda = this.application?.ActiveCell;
            if (marca == null || celda == null)
                return;
            if (marca[0] == '{')
                celda = celda.Worksheet.Cells[celda.Row, 1];
            celda.Formula = marca;
        }

        #region Component Designer generated code

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblReporte = new System.Windows.Forms.Label();
            this.tvHerramientas = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // lblReporte
            // 
            this.lblReporte.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReporte.Name = "lblReporte";
            this.lblReporte.Size = new System.Drawing.Size(300, 23);
            this.lblReporte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvHerramientas
            // 
            this.tvHerramientas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvHerramientas.Name = "tvHerramientas";
            this.tvHerramientas.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvHerramientas_NodeMouseDoubleClick);
            // 
            // ReportToolsView
            // 
            this.Controls.Add(this.tvHerramientas);
            this.Controls.Add(this.lblReporte);
            this.Name = "ReportToolsView";
            this.Size = new System.Drawing.Size(300, 554);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
