/*
 * Builds a unit price analysis report that splits each budget line's resource components into
 * eight sub-report sections, one per resource type, all bound to the shared "Componente" list and
 * told apart by a filter on Recurso.Tipo. PreparaReporte runs after the base preparation. It hooks
 * the row-changed handler, applies the page-break parameter and hides the generic DetailReport. It
 * then orders the sections whose detail band has a non-empty Tag by that Tag's integer value, and
 * fills sections with an empty Tag from the base bands. As the data source moves to each budget
 * line, the handler reloads that line's components and printable overcharges into datosReporte, so
 * every section shows the current line.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate;
using NHibernate.Linq;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.Planet.AdministradorReportes.Datos;

#endregion

namespace Opus.Planet.AdministradorReportes.Reportes
{

    [DisplayName("Análisis de precios unitarios por tipo")]
    [ReportePublico]
    public class ReporteAnalisisPrecioUnitarioPorTipo : ReporteAnalisisPrecioUnitarioBase
    {
        #region Declaraciones

        /// <summary>
        /// Holds designer components and is disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Each resource type has a DetailReportBand with a detail, a group header and a group
        /// footer band. Code below reads them by index as 0 = detail, 1 = header and 2 = footer,
        /// which matches the AddRange order in InitializeComponent.
        /// </summary>
        private DetailReportBand DetailReportMat;
        private DetailBand ComponenteMat;
        private DetailReportBand DetailReportMo;
        private DetailBand ComponenteMo;
        private DetailReportBand DetailReportEqu;
        private DetailBand ComponenteEqu;
        private GroupHeaderBand EncabezadoDeMat;
        private GroupFooterBand PieDeMat;
        private GroupHeaderBand EncabezadoDeMo;
        private GroupFooterBand PieDeMo;
        private GroupHeaderBand EncabezadoDeEqu;
        private GroupFooterBand PieDeEqu;

        private DetailReportBand DetailReportHer;
        private DetailBand ComponenteHer;
        private GroupHeaderBand EncabezadoDeHer;
        private GroupFooterBand PieDeHer;
        private DetailReportBand DetailReportAux;
        private DetailBand ComponenteAux;
        private GroupHeaderBand EncabezadoDeAux;
        private GroupFooterBand PieDeAux;

        private DetailReportBand DetailReportMtr;
        private DetailBand ComponenteMtr;
        private GroupHeaderBand EncabezadoDeMtr;
        private GroupFooterBand PieDeMtr;
        private DetailReportBand DetailReportFle;
        private DetailBand ComponenteFle;
        private GroupHeaderBand EncabezadoDeFle;
        private GroupFooterBand PieDeFle;
        private DetailReportBand DetailReportTra;
        private DetailBand ComponenteTra;
        private GroupHeaderBand EncabezadoDeTra;
        private GroupFooterBand PieDeTra;
        /// <summary>
        /// Boolean report parameter, false by default; when true, PreparaReporte puts a page break
        /// before each PieDeDetalle except the first.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter SaltoPagina;
        /// <summary>
        /// Boolean report parameter, false by default; it is copied into PrintOnEmptyDataSource,
        /// but only for sections whose detail Tag is set.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ImprimirSeccionVacia;

        /// <summary>
        /// Selects which base band CopiaControlesDeBandaBase copies from: header, detail or footer.
        /// </summary>
        public enum TipoDeBanda
        {
            Encabezado,
            Detalle,
            Pie
        }

        #endregion

        #region Constructor

        public ReporteAnalisisPrecioUnitarioPorTipo()
        {
            InitializeComponent();
        }

        public ReporteAnalisisPrecioUnitarioPorTipo(IContainer container)
        {
            // The report registers itself in the given container before its bands are built.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Eventos para crear el reporte

        /// <summary>
        /// Prepara el reporte antes de mostrarlo con los datos seleccionados por el usuario
        /// </summary>
        public override bool PreparaReporte()
        {
            // The method returns true whatever the base preparation yields.
            base.PreparaReporte();

            DataSourceRowChanged += ReporteAnalisisPrecioUnitarioPorTipo_DataSourceRowChanged;

            // Example: SaltoPagina = true makes each detail footer after the first start on a new
            // page.
            if (Convert.ToBoolean(SaltoPagina.Value))
            {
                PieDeDetalle.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            }

            //Añadir el origen de datos
            bindingSource.DataSource = datosReporte;

            // The typed sections below replace the base's single component list, so the generic
            // one is hidden.
            DetailReport.Visible = false;

            // Every section shares the same "Componente" data, so these filters are all that keeps
            // a row in its own section; the equipment section accepts two type values.
            DetailReportMat.FilterString = "[Recurso.Tipo] = 'Material'";
            DetailReportMo.FilterString = "[Recurso.Tipo] = 'ManoDeObra'";
            DetailReportHer.FilterString = "[Recurso.Tipo] = 'Herramienta'";
            DetailReportEqu.FilterString = "[Recurso.Tipo] = 'Equipo' || [Recurso.Tipo] = 'EquipoCostoHorario'";
            DetailReportAux.FilterString = "[Recurso.Tipo] = 'Auxiliar'";
            DetailReportMtr.FilterString = "[Recurso.Tipo] = 'Concepto'";
            DetailReportFle.FilterString = "[Recurso.Tipo] = 'Flete'";
            DetailReportTra.FilterString = "[Recurso.Tipo] = 'Contrato'";

            var listaBandasReporte = CreaListaDeBandasDelReporte();
            var listaBandasVacias = CreaListaDeBandasVacias();

            // Renumbers only the configured sections as Levels 0..n-1 in Tag order, which
            // overrides the designer Levels 1 to 8. Example: Mo with Tag "1" and Mat with Tag "2"
            // become Level 0 and Level 1.
            var i = 0;
            foreach (var bandas in listaBandasReporte)
            {
                bandas.Level = i;
                i++;
            }

            // Unconfigured sections get content only in bands that have no controls, so anything
            // added in the designer is kept.
            foreach (var bandas in listaBandasVacias)
            {
                if (bandas.Bands[0].Controls.Count == 0)
                {
                    CopiaControlesEnBandaVacia(bandas.Bands[0], TipoDeBanda.Detalle);
                }

                if (bandas.Bands[1].Controls.Count == 0)
                {
                    CopiaControlesEnBandaVacia(bandas.Bands[1], TipoDeBanda.Encabezado);
                }

                if (bandas.Bands[2].Controls.Count == 0)
                {
                    CopiaControlesEnBandaVacia(bandas.Bands[2], TipoDeBanda.Pie);
                }
            }

            return true;
        }

        /// <summary>
        /// A section counts as configured when its detail band's Tag is not empty. Its empty-data
        /// printing then follows ImprimirSeccionVacia.
        /// </summary>
        private IList<DetailReportBand> CreaListaDeBandasDelReporte()
        {
            IList<DetailReportBand> listaBandas = new List<DetailReportBand>();

            if (ComponenteMat.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportMat);
                DetailReportMat.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            if (ComponenteMo.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportMo);
                DetailReportMo.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            if (ComponenteHer.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportHer);
                DetailReportHer.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            if (ComponenteEqu.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportEqu);
                DetailReportEqu.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            if (ComponenteAux.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportAux);
                DetailReportAux.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            if (ComponenteMtr.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportMtr);
                DetailReportMtr.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            if (ComponenteFle.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportFle);
                DetailReportFle.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            if (ComponenteTra.Tag.ToString() != "")
            {
                listaBandas.Add(DetailReportTra);
                DetailReportTra.ReportPrintOptions.PrintOnEmptyDataSource = Convert.ToBoolean(ImprimirSeccionVacia.Value);
            }

            // Each configured Tag must convert to an integer, or Convert.ToInt32 throws. OrderBy
            // is stable, so equal Tags keep the order Mat, Mo, Her, Equ, Aux, Mtr, Fle, Tra.
            listaBandas = listaBandas.OrderBy(b => Convert.ToInt32(b.Bands[0].Tag)).ToList();

            return listaBandas;
        }

        /// <summary>
        /// Exact complement of CreaListaDeBandasDelReporte. These sections keep their designer
        /// PrintOnEmptyDataSource of false.
        /// </summary>
        private IList<DetailReportBand> CreaListaDeBandasVacias()
        {
            IList<DetailReportBand> listaBandas = new List<DetailReportBand>();

            if (ComponenteMat.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportMat);
            }

            if (ComponenteMo.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportMo);
            }

            if (ComponenteHer.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportHer);
            }

            if (ComponenteEqu.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportEqu);
            }

            if (ComponenteAux.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportAux);
            }

            if (ComponenteMtr.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportMtr);
            }

            if (ComponenteFle.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportFle);
            }

            if (ComponenteTra.Tag.ToString() == "")
            {
                listaBandas.Add(DetailReportTra);
            }

            return listaBandas;
        }

        /// <summary>
        /// Copia los controles al reporte genérico si la banda a cargar no contiene ningún control
        /// </summary>
        /// <param name="banda"></param>
        /// <param name="tipoDeBanda"></param>
        private void CopiaControlesEnBandaVacia(Band banda, TipoDeBanda tipoDeBanda)
        {
            // When the base Componente band has controls, the matching base band is copied for
            // header, detail and footer alike. Otherwise only the detail band gets a placeholder
            // label, and the header and footer stay empty.
            if (Componente.Controls.Count > 0)
            {
                CopiaControlesDeBandaBase(banda, tipoDeBanda);
            }
            else
            {
                if (tipoDeBanda == TipoDeBanda.Detalle)
                {
                    CreaControlesGenericos(banda);
                }
            }
        }

        /// <summary>
        /// Copia los controles de la banda base
        /// </summary>
        /// <param name="banda"></param>
        /// <param name="tipoDeBanda"></param>
        private void CopiaControlesDeBandaBase(Band banda, TipoDeBanda tipoDeBanda)
        {
            Band bandaBase;

            switch (tipoDeBanda)
            {
                case TipoDeBanda.Encabezado:
                    bandaBase = EncabezadoDeTipo;
                    break;
                case TipoDeBanda.Pie:
                    bandaBase = PieDeTipo;
                    break;
                default:
                    bandaBase = Componente;
                    break;
            }

            // Height is copied first so that the copied tables fit the band.
            banda.Height = bandaBase.Height;

            // Every control in the base band must be an XRTable, or the cast throws.
            foreach (XRControl control in bandaBase.Controls)
            {
                banda.Controls.Add(CreaTablaConDatosGenericos((XRTable)control));
            }
        }

        /// <summary>
        /// Crea controles genéricos cuando la banda detalle está vacía
        /// </summary>
        /// <param name="banda"></param>
        private void CreaControlesGenericos(Band banda)
        {
            banda.Height = 20;
            var label = new XRLabel
            {
                Height = 18,
                Width = 800,
                AutoWidth = true,
                Text = @"No se encontró la sección Componente o no contiene elementos. Configure esta sección en el diseñador con la información que desea mostrar."
            };

            banda.Controls.Add(label);
        }

        /// <summary>
        /// Crea tabla con datos genéricos cuando la banda detalle está vacía
        /// </summary>
        /// <param name="tablaBase"></param>
        /// <returns>Regresa un objeto de tipo XRTable con datos genéricos del reporte base</returns>
        private XRTable CreaTablaConDatosGenericos(XRTable tablaBase)
        {
            // Builds a new table row by row and cell by cell, so the section gets its own controls
            // rather than sharing the base band's instances.
            var tabla = new XRTable
            {
                Width = tablaBase.Width,
                Height = tablaBase.Height
            };

            foreach (XRTableRow ranglon in tablaBase.Rows)
            {
                tabla.Rows.Add(CreaRanglon(ranglon));
            }

            return tabla;
        }

        private XRTableRow CreaRanglon(XRTableRow renglonBase)
        {
            var ranglon = new XRTableRow
            {
                Width = renglonBase.Width,
                Height = renglonBase.Height
            };

            foreach (XRTableCell celdaBase in renglonBase.Cells)
            {
                ranglon.Cells.Add(CreaCelda(celdaBase));
            }

            return ranglon;
        }

        private XRTableCell CreaCelda(XRTableCell celdaBase)
        {
            var celda = new XRTableCell
            {
                Text = celdaBase.Text,
                Width = celdaBase.Width,
                Height = celdaBase.Height,
                Borders = celdaBase.Borders,
                BorderWidth = celdaBase.BorderWidth,
                BorderColor = celdaBase.BorderColor,
                BorderDashStyle = celdaBase.BorderDashStyle,
                Font = celdaBase.Font,
                TextAlignment = celdaBase.TextAlignment
            };

            // Each binding is rebuilt with the same property name, data source and member, so the
            // copied cell shows the same field for the section's rows. Only the properties listed
            // above and these bindings carry over.
            if (celdaBase.DataBindings.Count > 0)
            {
                foreach (XRBinding binding in celdaBase.DataBindings)
                {
                    var newBinding = new XRBinding(binding.PropertyName, binding.DataSource, binding.DataMember);
                    celda.DataBindings.Add(newBinding);
                }
            }

            return celda;
        }

        #endregion

        #region Eventos para mostrar los datos en el reporte
        /// <summary>
        /// The row-changed handler casts datosReporte to DatosReporteAnalisisPrecioUnitario, so
        /// this must keep returning that type.
        /// </summary>
        protected override Datos.DatosReporteAnalisisPrecioUnitarioBase BuildDatosReporte()
        {
            return new DatosReporteAnalisisPrecioUnitario();
        }

        /// <summary>
        /// Este método se llama apenas se cambia el registro del origen de datos del reporte.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReporteAnalisisPrecioUnitarioPorTipo_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // The current row of the main data source is taken to be a budget line.
            var renglon = (Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto)GetCurrentRow();

            // A new session is opened for each row. Lock with LockMode.None reattaches the loaded
            // line and its concept without a database check, and Initialize loads Sobrecostos
            // before the session closes.
            using (ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                //Inicializar la lista de datos
                ((DatosReporteAnalisisPrecioUnitario)datosReporte).Componente.Clear();
                // Both lists are cleared before the null check, so a row without a concept prints
                // empty sections instead of the previous row's data.
                datosReporte.Sobrecosto.Clear();

                //Verificar que el objeto no sea nulo
                if (renglon != null && renglon.Concepto != null)
                {
                    session.Lock(renglon, LockMode.None);
                    session.Lock(renglon.Concepto, LockMode.None);
                    NHibernateUtil.Initialize(renglon.Sobrecostos);

                    // A null matrix leaves the component list empty.
                    var matriz = new NHMatrizDeRecursosRepository(ProjectContext.ProjectSessionId).ObtenerMatrizDeRecursos(renglon.Concepto);
                    if (matriz != null)
                    {
                        ((DatosReporteAnalisisPrecioUnitario)datosReporte).Componente.AddRange(matriz.ObtenerComponentes());
                    }

                    // Only overcharges marked SeImprime are listed.
                    datosReporte.Sobrecosto.AddRange(renglon.Sobrecostos.Cast<Sobrecosto>().Where(s => s.SeImprime).ToList());
                }
            }
        }
        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>       
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. Each section reads the "Componente" member through bindingSource and
        /// starts with a Level from 1 to 8. Only the material section would print three detail rows
        /// when it has no data and empty printing is enabled. Both parameters are added to the
        /// report so they can be set before PreparaReporte reads them.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReportMat = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteMat = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeMat = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeMat = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetailReportMo = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteMo = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeMo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeMo = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetailReportEqu = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteEqu = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeEqu = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeEqu = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetailReportHer = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteHer = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeHer = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeHer = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetailReportAux = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteAux = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeAux = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAux = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetailReportMtr = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteMtr = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeMtr = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeMtr = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetailReportFle = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteFle = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeFle = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeFle = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetailReportTra = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteTra = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeTra = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeTra = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.SaltoPagina = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirSeccionVacia = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PieDeDetalle
            // 
            this.PieDeDetalle.Expanded = false;
            // 
            // DetailReport
            // 
            this.DetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // DetailReport1
            // 
            this.DetailReport1.Level = 9;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteAnalisisPrecioUnitario);
            // 
            // EncabezadoDeReporte
            // 
            this.EncabezadoDeReporte.Expanded = false;
            // 
            // EncabezadoDePagina
            // 
            this.EncabezadoDePagina.Expanded = false;
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.Expanded = false;
            // 
            // PieDePagina
            // 
            this.PieDePagina.Expanded = false;
            // 
            // DetailReportMat
            // 
            this.DetailReportMat.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteMat,
            this.EncabezadoDeMat,
            this.PieDeMat});
            this.DetailReportMat.DataMember = "Componente";
            this.DetailReportMat.DataSource = this.bindingSource;
            this.DetailReportMat.Level = 1;
            this.DetailReportMat.Name = "DetailReportMat";
            this.DetailReportMat.ReportPrintOptions.DetailCountOnEmptyDataSource = 3;
            this.DetailReportMat.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteMat
            // 
            this.ComponenteMat.HeightF = 20F;
            this.ComponenteMat.Name = "ComponenteMat";
            // 
            // EncabezadoDeMat
            // 
            this.EncabezadoDeMat.HeightF = 20F;
            this.EncabezadoDeMat.Name = "EncabezadoDeMat";
            // 
            // PieDeMat
            // 
            this.PieDeMat.HeightF = 20F;
            this.PieDeMat.Name = "PieDeMat";
            // 
            // DetailReportMo
            // 
            this.DetailReportMo.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteMo,
            this.EncabezadoDeMo,
            this.PieDeMo});
            this.DetailReportMo.DataMember = "Componente";
            this.DetailReportMo.DataSource = this.bindingSource;
            this.DetailReportMo.Level = 2;
            this.DetailReportMo.Name = "DetailReportMo";
            this.DetailReportMo.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteMo
            // 
            this.ComponenteMo.HeightF = 20F;
            this.ComponenteMo.Name = "ComponenteMo";
            // 
            // EncabezadoDeMo
            // 
            this.EncabezadoDeMo.HeightF = 20F;
            this.EncabezadoDeMo.Name = "EncabezadoDeMo";
            // 
            // PieDeMo
            // 
            this.PieDeMo.HeightF = 20F;
            this.PieDeMo.Name = "PieDeMo";
            // 
            // DetailReportEqu
            // 
            this.DetailReportEqu.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteEqu,
            this.EncabezadoDeEqu,
            this.PieDeEqu});
            this.DetailReportEqu.DataMember = "Componente";
            this.DetailReportEqu.DataSource = this.bindingSource;
            this.DetailReportEqu.Level = 4;
            this.DetailReportEqu.Name = "DetailReportEqu";
            this.DetailReportEqu.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteEqu
            // 
            this.ComponenteEqu.HeightF = 20F;
            this.ComponenteEqu.Name = "ComponenteEqu";
            // 
            // EncabezadoDeEqu
            // 
            this.EncabezadoDeEqu.HeightF = 20F;
            this.EncabezadoDeEqu.Name = "EncabezadoDeEqu";
            // 
            // PieDeEqu
            // 
            this.PieDeEqu.HeightF = 20F;
            this.PieDeEqu.Name = "PieDeEqu";
            // 
            // DetailReportHer
            // 
            this.DetailReportHer.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteHer,
            this.EncabezadoDeHer,
            this.PieDeHer});
            this.DetailReportHer.DataMember = "Componente";
            this.DetailReportHer.DataSource = this.bindingSource;
            this.DetailReportHer.Level = 3;
            this.DetailReportHer.Name = "DetailReportHer";
            this.DetailReportHer.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteHer
            // 
            this.ComponenteHer.HeightF = 20F;
            this.ComponenteHer.Name = "ComponenteHer";
            // 
            // EncabezadoDeHer
            // 
            this.EncabezadoDeHer.HeightF = 20F;
            this.EncabezadoDeHer.Name = "EncabezadoDeHer";
            // 
            // PieDeHer
            // 
            this.PieDeHer.HeightF = 20F;
            this.PieDeHer.Name = "PieDeHer";
            // 
            // DetailReportAux
            // 
            this.DetailReportAux.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteAux,
            this.EncabezadoDeAux,
            this.PieDeAux});
            this.DetailReportAux.DataMember = "Componente";
            this.DetailReportAux.DataSource = this.bindingSource;
            this.DetailReportAux.Level = 5;
            this.DetailReportAux.Name = "DetailReportAux";
            this.DetailReportAux.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteAux
            // 
            this.ComponenteAux.HeightF = 20F;
            this.ComponenteAux.Name = "ComponenteAux";
            // 
            // EncabezadoDeAux
            // 
            this.EncabezadoDeAux.HeightF = 20F;
            this.EncabezadoDeAux.Name = "EncabezadoDeAux";
            // 
            // PieDeAux
            // 
            this.PieDeAux.HeightF = 20F;
            this.PieDeAux.Name = "PieDeAux";
            // 
            // DetailReportMtr
            // 
            this.DetailReportMtr.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteMtr,
            this.EncabezadoDeMtr,
            this.PieDeMtr});
            this.DetailReportMtr.DataMember = "Componente";
            this.DetailReportMtr.DataSource = this.bindingSource;
            this.DetailReportMtr.Level = 6;
            this.DetailReportMtr.Name = "DetailReportMtr";
            this.DetailReportMtr.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteMtr
            // 
            this.ComponenteMtr.HeightF = 20F;
            this.ComponenteMtr.Name = "ComponenteMtr";
            // 
            // EncabezadoDeMtr
            // 
            this.EncabezadoDeMtr.HeightF = 20F;
            this.EncabezadoDeMtr.Name = "EncabezadoDeMtr";
            // 
            // PieDeMtr
            // 
            this.PieDeMtr.HeightF = 20F;
            this.PieDeMtr.Name = "PieDeMtr";
            // 
            // DetailReportFle
            // 
            this.DetailReportFle.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteFle,
            this.EncabezadoDeFle,
            this.PieDeFle});
            this.DetailReportFle.DataMember = "Componente";
            this.DetailReportFle.DataSource = this.bindingSource;
            this.DetailReportFle.Level = 7;
            this.DetailReportFle.Name = "DetailReportFle";
            this.DetailReportFle.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteFle
            // 
            this.ComponenteFle.HeightF = 20F;
            this.ComponenteFle.Name = "ComponenteFle";
            // 
            // EncabezadoDeFle
            // 
            this.EncabezadoDeFle.HeightF = 20F;
            this.EncabezadoDeFle.Name = "EncabezadoDeFle";
            // 
            // PieDeFle
            // 
            this.PieDeFle.HeightF = 20F;
            this.PieDeFle.Name = "PieDeFle";
            // 
            // DetailReportTra
            // 
            this.DetailReportTra.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteTra,
            this.EncabezadoDeTra,
            this.PieDeTra});
            this.DetailReportTra.DataMember = "Componente";
            this.DetailReportTra.DataSource = this.bindingSource;
            this.DetailReportTra.Level = 8;
            this.DetailReportTra.Name = "DetailReportTra";
            this.DetailReportTra.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteTra
            // 
            this.ComponenteTra.HeightF = 20F;
            this.ComponenteTra.Name = "ComponenteTra";
            // 
            // EncabezadoDeTra
            // 
            this.EncabezadoDeTra.HeightF = 20F;
            this.EncabezadoDeTra.Name = "EncabezadoDeTra";
            // 
            // PieDeTra
            // 
            this.PieDeTra.HeightF = 20F;
            this.PieDeTra.Name = "PieDeTra";
            // 
            // SaltoPagina
            // 
            this.SaltoPagina.Description = "Forzar salto de página";
            this.SaltoPagina.Name = "SaltoPagina";
            this.SaltoPagina.Type = typeof(bool);
            this.SaltoPagina.ValueInfo = "False";
            // 
            // ImprimirSeccionVacia
            // 
            this.ImprimirSeccionVacia.Description = "Imprimir secciones que no contengan datos";
            this.ImprimirSeccionVacia.Name = "ImprimirSeccionVacia";
            this.ImprimirSeccionVacia.Type = typeof(bool);
            this.ImprimirSeccionVacia.ValueInfo = "False";
            // 
            // ReporteAnalisisPrecioUnitarioPorTipo
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReportMat,
            this.DetailReportMo,
            this.DetailReportEqu,
            this.DetailReport,
            this.DetailReport1,
            this.PieDeDetalle,
            this.DetailReportHer,
            this.DetailReportAux,
            this.DetailReportMtr,
            this.DetailReportFle,
            this.DetailReportTra});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.Resultado,
            this.ResultadoMN,
            this.ResultadoME});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirSeccionVacia,
            this.SaltoPagina});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            this.Controls.SetChildIndex(this.DetailReportTra, 0);
            this.Controls.SetChildIndex(this.DetailReportFle, 0);
            this.Controls.SetChildIndex(this.DetailReportMtr, 0);
            this.Controls.SetChildIndex(this.DetailReportAux, 0);
            this.Controls.SetChildIndex(this.DetailReportHer, 0);
            this.Controls.SetChildIndex(this.PieDeDetalle, 0);
            this.Controls.SetChildIndex(this.DetailReport1, 0);
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.DetailReportEqu, 0);
            this.Controls.SetChildIndex(this.DetailReportMo, 0);
            this.Controls.SetChildIndex(this.DetailReportMat, 0);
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
