/*
 * Builds a unit-price analysis report from budget rows. PreparaReporte loads the rows, numbers
 * them with WBS codes and sorts them, then fills the data object's Concepto list, either whole or
 * limited to a WBS range. Before the parameter dialog opens, CustomOnParametersRequestBeforeShow
 * swaps in tree lookups for the start and end keys and radio groups for the print mode and
 * consolidation order. The lookups and PreparaReporte share the ClaveInicial, ClaveFinal and
 * Imprimir parameters. The print-mode group turns the key lookups on only for partial printing,
 * and a click in either lookup checks that the start key does not sort after the end key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using NHibernate.Criterion;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Presupuesto;
using Opus.Planet.AdministradorReportes.Datos;
using DevExpress.XtraTreeList.Nodes;
using Opus.BusinessDomain;
using DevExpress.XtraTreeList.StyleFormatConditions;
using System.Drawing;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	public partial class ReporteAnalisisPrecioUnitarioBase:ReporteModulo1Base
	{
		/// <summary>
		/// A fresh instance from BuildDatosReporte replaces this at the start of every
		/// PreparaReporte. Its Concepto list feeds the main band, whose DataMember is "Concepto".
		/// </summary>
		protected Opus.Planet.AdministradorReportes.Datos.DatosReporteAnalisisPrecioUnitarioBase datosReporte;
		/// <summary>
		/// Filled in CustomOnParametersRequestBeforeShow with every parameter's info.
		/// ValidarControles later walks it to reach the two key editors.
		/// </summary>
		public List<ParameterInfo> ListInfo = new List<ParameterInfo>();

		public ReporteAnalisisPrecioUnitarioBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The report joins the given container before designer setup, so the container must not be
		/// null.
		/// </summary>
		public ReporteAnalisisPrecioUnitarioBase(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Factory for the data object. A derived report can override it to supply a subtype, which
		/// PreparaReporte then fills the same way.
		/// </summary>
		protected virtual DatosReporteAnalisisPrecioUnitarioBase BuildDatosReporte()
		{
			return new DatosReporteAnalisisPrecioUnitarioBase();
		}

		/// <summary>
		/// Steps run in this order: base preparation, project data, result expressions, rows, range
		/// filter, then the derived-report hook.
		/// </summary>
		public override bool PreparaReporte()
		{
            this.datosReporte = this.BuildDatosReporte();
            using (var session = ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				// The base return value is ignored, and the project data goes into the data object
				// built just above.
				base.PreparaReporte(); 
				this.CargaDatosProyecto(this.datosReporte);
                // The result expressions are rebuilt on every preparation so they follow the
                // current decimal settings.
                this.RedefineExpresionesCamposResultado();

				IList<RenglonDePresupuesto> renglones = this.ObtenerRenglonesDePresupuesto();

				// WBS codes must be generated before sorting or filtering, because both the order
				// and the range test compare on WBS.
				ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>.GenerarWBS(renglones, c => c.Indice, TipoDeRenglonPresupuesto.Agrupador);
				renglones = renglones.OrderBy(r => r.WBS).ToList();

				// Partial printing applies only when the Imprimir parameter holds 1 and rows
				// exist; with no rows the else branch yields an empty list and the report prints
				// nothing, since PrintOnEmptyDataSource is false.
				if ((System.Int32)this.Imprimir.Value == 1 && renglones.Count > 0)
				{
					// An empty start key defaults to the first WBS after sorting, so a partial
					// print with only an end key runs from the beginning.
					if (this.ClaveInicial.Value == null || string.IsNullOrEmpty(this.ClaveInicial.Value.ToString()))
					{ 
						this.ClaveInicial.Value = renglones.First().WBS;
					} 
					// An empty end key defaults to the last WBS after sorting, so a partial print
					// with only a start key runs to the end.
					if (this.ClaveFinal.Value == null || string.IsNullOrEmpty(this.ClaveFinal.Value.ToString()))
					{
						this.ClaveFinal.Value = renglones.Last().WBS;
					}

					// The range test is an ordinal-by-culture string comparison on WBS, so both
					// ends are inclusive and only CONCEPTO rows inside the range are kept;
					// grouping rows only bound the range.
					this.datosReporte.Concepto = renglones.Where(r =>
						this.ClaveInicial.Value.ToString().CompareTo(r.WBS) <= 0 &&
						this.ClaveFinal.Value.ToString().CompareTo(r.WBS) >= 0 &&
						r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario).OrderBy(r => r.WBS).ToList();
				}
				else
				{
					this.datosReporte.Concepto = renglones.Where(r =>
						r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario).OrderBy(r => r.WBS).ToList();
				}

                // Hook for derived reports to adjust the final concept list after filtering and
                // sorting; the base returns it unchanged.
                this.datosReporte.Concepto = OnAfterObtenerRengloneDePresupuesto(this.datosReporte.Concepto);

			}

			// Returns true whatever the row count. An empty Concepto list gives an empty report
			// rather than a failure.
			return true;
		}

        /// <summary>
        /// Loads only Presupuesto-origin rows and leaves out MATRIZ rows, so matrix rows never reach
        /// numbering or the report.
        /// </summary>
        protected virtual IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuesto(){
            // criteria.List runs the query inside the using block, so the rows are already loaded
            // when the session closes.
            using(var session = ProjectContext.WorkSpaceDataSession.OpenSession()){
                var criteria = session.CreateCriteria(typeof(RenglonDePresupuesto));
                criteria.Add(Restrictions.Eq("Origen", OrigenRenglon.Presupuesto));
                criteria.Add(Restrictions.Not(Restrictions.Eq("Tipo", TipoDeRenglonPresupuesto.MATRIZ)));
                return criteria.List<RenglonDePresupuesto>();
            }            
        }

        /// <summary>
        /// Called once per PreparaReporte after filtering. Its return value replaces Concepto
        /// outright, so an override must return the full list it wants printed.
        /// </summary>
        public virtual IList<RenglonDePresupuesto> OnAfterObtenerRengloneDePresupuesto(IList<RenglonDePresupuesto> lista)
        {
            return lista;
        }

        /// <summary>
        /// The picker lists use the view-report rows instead of the entities loaded for printing,
        /// and they get their own WBS numbering.
        /// </summary>
        protected virtual IList<RenglonDePresupuestoViewReport> ObtenerRenglonesDePresupuestoViewReport()
        {
            var repositorio = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);            
            return repositorio.ObtenerRenglonesDePresupuestoViewReport();            
        }

        /// <summary>
        /// Runs before the parameters dialog shows. Both key lookups get the same WBS-sorted list,
        /// renglonesOrden, as their data source.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {

            base.CustomOnParametersRequestBeforeShow(e);
            
            var renglones = this.ObtenerRenglonesDePresupuestoViewReport();
            // PreparaReporte makes the same GenerarWBS call on its entity rows, also keyed by
            // Indice and Agrupador. A key picked here can only match the printed rows if both
            // numberings agree.
            ServicioReportesWBS<RenglonDePresupuestoViewReport, int, TipoDeRenglonPresupuesto>.GenerarWBS(renglones, c => c.Indice, TipoDeRenglonPresupuesto.Agrupador);
            
            var renglonesOrden = renglones.OrderBy(r => r.WBS).ToList();

            // Every parameter is kept in ListInfo so ValidarControles can later enable or disable
            // the key editors by name.
            foreach (var info in e.ParametersInformation)
            {
                ListInfo.Add(info);
                // Editors are matched by parameter Name, so renaming a designer parameter drops
                // its custom editor.
                if (info.Parameter.Name == "ClaveInicial")
                {
                    var treeList = GetLookUpEdit("Clave Inicial");
                    treeList.Properties.DataSource = renglonesOrden;
                    ConfigurarColumnasHPVisibles(treeList.Properties.TreeList);
                    info.Editor = treeList;
                    // The value is reset so a key from an earlier run is not reused when the
                    // dialog opens again.
                    info.Parameter.Value = null;
                    DarFormatoAgrupadores(treeList.Properties.TreeList);
                    treeList.Properties.TreeList.CustomColumnDisplayText += TreeList_CustomColumnDisplayText;
                    // Each lookup gets its own click handler, and the handler writes the clicked
                    // WBS straight into the parameter. Start and end therefore reach DatoValido as
                    // soon as they are clicked.
                    treeList.Properties.TreeList.RowClick += TreeList_RowClick;
                }
                else if (info.Parameter.Name == "ClaveFinal")
                {
                    var treeList = GetLookUpEdit("Clave Final");
                    treeList.Properties.DataSource = renglonesOrden;
                    ConfigurarColumnasHPVisibles(treeList.Properties.TreeList);
                    info.Editor = treeList;
                    info.Parameter.Value = null;
                    DarFormatoAgrupadores(treeList.Properties.TreeList);                    
                    treeList.Properties.TreeList.CustomColumnDisplayText += TreeList_CustomColumnDisplayText;
                    treeList.Properties.TreeList.RowClick += TreeListFinal_RowClick;
                }
                else if (info.Parameter.Name == "Imprimir")
                {
                    // PreparaReporte casts Imprimir to Int32, so the radio values matter. Value 0
                    // prints every concept, and value 1 prints only the chosen range.
                    var ctrl = new RadioGroup();
                    ctrl.Properties.Items.Add(new RadioGroupItem(0, "Todo"));
                    ctrl.Properties.Items.Add(new RadioGroupItem(1, "Parcial"));
                    ctrl.Properties.Columns = 2;
                    ctrl.Height = 25;
                    ctrl.SelectedIndex = 0;

                    info.Editor = ctrl;
                    info.Parameter.Value = 0;
                    // Only this group gets a change handler, so only the print mode toggles the
                    // key editors.
                    ctrl.SelectedIndexChanged += new System.EventHandler(this.RadioGroup_SelectedIndexChanged);
                }
                else if (info.Parameter.Name == "OrdenDeConsolidado")
                {
                    // The value is reset to 0, "Presupuesto", each time the dialog opens. Nothing
                    // in this class reads OrdenDeConsolidado.
                    var ctrl = new RadioGroup();
                    ctrl.Properties.Items.Add(new RadioGroupItem(0, "Presupuesto"));
                    ctrl.Properties.Items.Add(new RadioGroupItem(1, "Clave de Matriz"));
                    ctrl.Properties.Columns = 2;
                    ctrl.Height = 25;
                    ctrl.SelectedIndex = 0;

                    info.Editor = ctrl;
                    info.Parameter.Value = 0;
                }
            }
            // Called after the loop, so ListInfo already holds both key editors; they stay
            // disabled until "Parcial" is chosen.
            ValidarControles(false);
        }

        private void TreeListFinal_RowClick(object sender, RowClickEventArgs e)
        {
            // e.Node["WBS"] is the clicked row's WBS, the same field the lookup stores as its
            // value. Clicking a grouping row sets a range end too, and PreparaReporte still keeps
            // only the concept rows between the ends.
            this.ClaveFinal.Value = e.Node["WBS"];
            // On an invalid range the key just picked is cleared, so the other key stays as the
            // user set it.
            if (!DatoValido())
            {
                this.ClaveFinal.Value = null;
            }
            
        }

        private void TreeList_RowClick(object sender, RowClickEventArgs e)
        {
            this.ClaveInicial.Value = e.Node["WBS"];
            // On an invalid range the start key is cleared and the end key is kept.
            if (!DatoValido())
            {
                this.ClaveInicial.Value = null;
            }
        }

        /// <summary>
        /// Example: start "2" and end "10" are rejected, because string comparison puts "2" after
        /// "10" (it compares '2' with '1' first).
        /// </summary>
        private bool DatoValido()
        {
            // Rejects only when both keys are set and the start sorts after the end; a single key,
            // or equal keys, passes.
            if (this.ClaveFinal.Value != null && this.ClaveFinal.Value.ToString() != string.Empty
                    && this.ClaveInicial.Value != null && this.ClaveInicial.Value.ToString() != string.Empty 
                    && this.ClaveInicial.Value.ToString().CompareTo(this.ClaveFinal.Value) > 0)
            {
                // Shows the message, then returns false so the calling click handler clears the
                // key it just set.
                XtraMessageBox.Show("El renglon de inicio, no puede ser mayor o posterior al renglon final", "OPUS", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        private void RadioGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The cast holds because this handler is attached only to the Imprimir radio group.
            RadioGroup ctrl = (RadioGroup)sender;
            // Index 1 is "Parcial"; only then can the start and end keys be edited.
            this.ValidarControles(ctrl.SelectedIndex == 1);
        }

        private void ValidarControles(bool habilitar)
        {
            // Every stored info is visited, but only the editors named ClaveInicial and ClaveFinal
            // change state.
            foreach (var info in ListInfo)
            {
                if (info.Parameter.Name == "ClaveInicial" || info.Parameter.Name == "ClaveFinal")
                {
                    info.Editor.Enabled = habilitar;
                }
            }
        }

        /// <summary>
        /// Attached to both key lookups, so both show "Concepto" in place of the unit-price type
        /// text.
        /// </summary>
        private void TreeList_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Auto-filter row cells are skipped so their filter text is not replaced.
            if (e.Node is TreeListAutoFilterNode)
                return;
            // Only the Tipo column's "precio unitario" text is shown as "Concepto"; the check
            // ignores case.
            if (e.Column.FieldName == "Tipo")
                if (e.DisplayText.ToLower() == "precio unitario")
                    e.DisplayText = "Concepto";
        }

        /// <summary>
        /// Each call builds a new editor; the caller supplies the data source and sets the columns
        /// afterwards.
        /// </summary>
        public TreeListLookUpEdit GetLookUpEdit(string caption)
        {
            var lookup = new TreeListLookUpEdit();
            // The lookup shows WBSClave but stores WBS, so the parameters hold WBS codes that
            // compare against RenglonDePresupuesto.WBS.
            lookup.Properties.DisplayMember = "WBSClave";
            lookup.Properties.ValueMember = "WBS";
            // Oid and ParentOid build the tree hierarchy, so grouping rows appear as parents of
            // their concepts.
            lookup.Properties.TreeList.KeyFieldName = "Oid";
            lookup.Properties.TreeList.ParentFieldName = "ParentOid";
            // The auto-filter row turned on here is why TreeList_CustomColumnDisplayText skips
            // TreeListAutoFilterNode cells.
            lookup.Properties.TreeList.OptionsView.ShowAutoFilterRow = true;
            return lookup;
        }

        private ComboBoxEdit GetComboBoxOrdenConsolidado()
        {
            ComboBoxEdit editor = new ComboBoxEdit();
            editor.Properties.Items.Add(OrdenConsolidado.ComoEnPresupuesto);
            editor.Properties.Items.Add(OrdenConsolidado.PorClave);
            return editor;
        }

        /// <summary>
        /// Shows AGRUPADOR rows in bold navy on light gray so grouping rows stand out from
        /// selectable concepts.
        /// </summary>
        private void DarFormatoAgrupadores(TreeList tree)
        {
            // The condition compares the Tipo column with Agrupador and, because ApplyToRow is
            // set, styles the whole row.
            var formatoAgrupador = new StyleFormatCondition();
            formatoAgrupador.Appearance.Options.UseFont = true;
            formatoAgrupador.ApplyToRow = true;
            formatoAgrupador.Column = tree.Columns["Tipo"];
            formatoAgrupador.Condition = FormatConditionEnum.Equal;
            formatoAgrupador.Value1 = TipoDeRenglonPresupuesto.Agrupador;
            formatoAgrupador.Appearance.FontStyleDelta = FontStyle.Bold;
            formatoAgrupador.Appearance.Options.UseBackColor = true;
            formatoAgrupador.Appearance.BackColor = Color.LightGray;
            formatoAgrupador.Appearance.Options.UseForeColor = true;
            formatoAgrupador.Appearance.ForeColor = Color.Navy;
            tree.FormatConditions.Add(formatoAgrupador);
        }

        /// <summary>
        /// Shows only Tipo, ClaveDeRenglon, Descripcion, Unidad and WBS; every other column of the
        /// data source is hidden.
        /// </summary>
        private void ConfigurarColumnasHPVisibles(TreeList tree)
        {
            // Walks every column the tree holds and keeps visible only the five named fields.
            foreach (TreeListColumn col in tree.Columns)
            {
                if (col.FieldName == "Tipo" ||
                    col.FieldName == "ClaveDeRenglon" ||
                    col.FieldName == "Descripcion" ||
                    col.FieldName == "Unidad" ||
                    col.FieldName == "WBS")
                {
                    if (col.FieldName == "Tipo")
                    {
                        // Only Tipo gets a fixed width of 120; the other visible columns keep
                        // their defaults.
                        col.Width = 120;
                    }
                    col.Visible = true;
                }
                else
                {
                    col.Visible = false;
                }
            }
        }


        /// <summary>
        /// Called from PreparaReporte after the project data loads and before the rows are read.
        /// </summary>
        private void RedefineExpresionesCamposResultado()
        {
            // The decimal settings must be loaded before the expressions are built, since they are
            // read from DecInfo.
            this.CargaDatosDecimales();

            // Replaces the designer's fixed two-decimal rounding with the configured cost
            // decimals; with DecInfo.Costos of 4 the expression becomes "Redondea([ResultadoMo],
            // 4)".
            this.Resultado.Expression = string.Format("Redondea([ResultadoMo], {0})", DecInfo.Costos);
            // Same rounding as Resultado, with the same DecInfo.Costos, applied to the
            // national-currency result.
            this.ResultadoMN.Expression = string.Format("Redondea([ResultadoMn], {0})", DecInfo.Costos);
            this.ResultadoME.Expression = string.Format("Redondea([ResultadoMe], {0})", DecInfo.Costos);
        }

        #region Designer generated code

        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose, and the base class always runs
			// its own cleanup afterwards.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			this.Componente = new DevExpress.XtraReports.UI.DetailBand();
			this.EncabezadoDeTipo = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeTipo = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
			this.Sobrecosto = new DevExpress.XtraReports.UI.DetailBand();
			this.EncabezadoDeSobrecostos = new DevExpress.XtraReports.UI.ReportHeaderBand();
			this.PieDeSobrecostos = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.Porcentaje = new DevExpress.XtraReports.UI.CalculatedField();
			this.PorcentajeMn = new DevExpress.XtraReports.UI.CalculatedField();
			this.PorcentajeMe = new DevExpress.XtraReports.UI.CalculatedField();
			this.Resultado = new DevExpress.XtraReports.UI.CalculatedField();
			this.ResultadoMN = new DevExpress.XtraReports.UI.CalculatedField();
			this.ResultadoME = new DevExpress.XtraReports.UI.CalculatedField();
			this.EncabezadoDeDetalle = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeDetalle = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.ImporteParcial = new DevExpress.XtraReports.UI.CalculatedField();
			this.ClaveInicial = new DevExpress.XtraReports.Parameters.Parameter();
			this.ClaveFinal = new DevExpress.XtraReports.Parameters.Parameter();
			this.Imprimir = new DevExpress.XtraReports.Parameters.Parameter();

			this.ConsolidarMatrices = new DevExpress.XtraReports.Parameters.Parameter();

			this.OrdenDeConsolidado = new DevExpress.XtraReports.Parameters.Parameter();
			

			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteAnalisisPrecioUnitarioBase);
			// 
			// Detalle
			// 
			this.Detalle.HeightF = 0F;
			// 
			// DetailReport
			// 
			this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Componente,
            this.EncabezadoDeTipo,
            this.PieDeTipo});
			this.DetailReport.DataMember = "Componente";
			this.DetailReport.DataSource = this.bindingSource;
			this.DetailReport.Dpi = 254F;
			this.DetailReport.Level = 0;
			this.DetailReport.Name = "DetailReport";
			// 
			// Componente
			// 
			this.Componente.Dpi = 254F;
			this.Componente.Expanded = false;
			this.Componente.HeightF = 2.729162F;
			this.Componente.Name = "Componente";
			// 
			// EncabezadoDeTipo
			// 
			this.EncabezadoDeTipo.Dpi = 254F;
			this.EncabezadoDeTipo.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Recurso.Naturaleza.TipoRecurso", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			this.EncabezadoDeTipo.HeightF = 2.375016F;
			this.EncabezadoDeTipo.Name = "EncabezadoDeTipo";
			// 
			// PieDeTipo
			// 
			this.PieDeTipo.Dpi = 254F;
			this.PieDeTipo.HeightF = 0F;
			this.PieDeTipo.Name = "PieDeTipo";
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Sobrecosto,
            this.EncabezadoDeSobrecostos,
            this.PieDeSobrecostos});
            this.DetailReport1.DataMember = "Sobrecosto";
            this.DetailReport1.DataSource = this.bindingSource;
            this.DetailReport1.Dpi = 254F;
            this.DetailReport1.Level = 1;
            this.DetailReport1.Name = "DetailReport1";
            // 
            // Sobrecosto
            // 
            this.Sobrecosto.Dpi = 254F;
            this.Sobrecosto.HeightF = 0.3749771F;
            this.Sobrecosto.Name = "Sobrecosto";
            // 
            // EncabezadoDeSobrecostos
            // 
            this.EncabezadoDeSobrecostos.Dpi = 254F;
            this.EncabezadoDeSobrecostos.HeightF = 5.312499F;
            this.EncabezadoDeSobrecostos.Name = "EncabezadoDeSobrecostos";
            // 
            // PieDeSobrecostos
            // 
            this.PieDeSobrecostos.Dpi = 254F;
            this.PieDeSobrecostos.HeightF = 2.375016F;
            this.PieDeSobrecostos.Name = "PieDeSobrecostos";
            // 
            // Porcentaje
            // 
            this.Porcentaje.DataMember = "Sobrecosto";
            this.Porcentaje.DisplayName = "Porcentaje";
            this.Porcentaje.Expression = "Iif([Tipo] =0, [ValorMo], null)";
            this.Porcentaje.Name = "Porcentaje";
            // 
            // PorcentajeMn
            // 
            this.PorcentajeMn.DataMember = "Sobrecosto";
            this.PorcentajeMn.DisplayName = "PorcentajeMn";
            this.PorcentajeMn.Expression = "Iif([Tipo] = 0, [ValorMn], null)";
            this.PorcentajeMn.Name = "PorcentajeMn";
            // 
            // PorcentajeMe
            // 
            this.PorcentajeMe.DataMember = "Sobrecosto";
            this.PorcentajeMe.DisplayName = "PorcentajeMe";
            this.PorcentajeMe.Expression = "Iif([Tipo] =0, [ValorMe], null)";
            this.PorcentajeMe.Name = "PorcentajeMe";
            // 
            // Resultado
            // 
            this.Resultado.DataMember = "Sobrecosto";
            this.Resultado.DisplayName = "Resultado";
            this.Resultado.Expression = "Redondea([ResultadoMo],2)";
            this.Resultado.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.Resultado.Name = "Resultado";
            // 
            // ResultadoMN
            // 
            this.ResultadoMN.DataMember = "Sobrecosto";
            this.ResultadoMN.DisplayName = "ResultadoMN";
            this.ResultadoMN.Expression = "Redondea([ResultadoMN],2)";
            this.ResultadoMN.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ResultadoMN.Name = "ResultadoMN";
            // 
            // ResultadoME
            // 
            this.ResultadoME.DataMember = "Sobrecosto";
            this.ResultadoME.DisplayName = "ResultadoME";
            this.ResultadoME.Expression = "Redondea([ResultadoME],2)";
            this.ResultadoME.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ResultadoME.Name = "ResultadoME";
            // 
            // EncabezadoDeDetalle
            // 
            this.EncabezadoDeDetalle.Dpi = 254F;
            this.EncabezadoDeDetalle.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("WBS", DevExpress.XtraReports.UI.XRColumnSortOrder.None)});
            this.EncabezadoDeDetalle.HeightF = 40F;
            this.EncabezadoDeDetalle.Name = "EncabezadoDeDetalle";
            // 
            // PieDeDetalle
            // 
            this.PieDeDetalle.Dpi = 254F;
            this.PieDeDetalle.HeightF = 5.02085F;
            this.PieDeDetalle.Name = "PieDeDetalle";
            // 
            // ImporteParcial
            // 
            this.ImporteParcial.DataMember = "Componente";
            this.ImporteParcial.Expression = "[Costo] * [NoElementos]";
            this.ImporteParcial.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImporteParcial.Name = "ImporteParcial";
            // 
            // ClaveInicial
            // 
            this.ClaveInicial.Description = "Clave inicial (WBS-Clave)";
            this.ClaveInicial.Name = "ClaveInicial";
            // 
            // ClaveFinal
            // 
            this.ClaveFinal.Description = "Clave final (WBS-Clave)";
            this.ClaveFinal.Name = "ClaveFinal";
            // 
            // Imprimir
            // 
            this.Imprimir.Description = "Imprimir";
            this.Imprimir.Name = "Imprimir";
            this.Imprimir.Type = typeof(int);
            this.Imprimir.ValueInfo = "0";
            // 
            // ConsolidarMatrices
            // 
            this.ConsolidarMatrices.Description = "Consolidar por matriz";
            this.ConsolidarMatrices.Name = "ConsolidarMatrices";
            this.ConsolidarMatrices.Type = typeof(bool);
            this.ConsolidarMatrices.ValueInfo = "False";
            // 
            // OrdenDeConsolidado
            // 
            this.OrdenDeConsolidado.Description = "Orden del consolidado";
            this.OrdenDeConsolidado.Name = "OrdenDeConsolidado";
            // 
            // ReporteAnalisisPrecioUnitarioBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport,
            this.DetailReport1,
            this.EncabezadoDeDetalle,
            this.PieDeDetalle});
			this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.Porcentaje,
            this.PorcentajeMn,
            this.PorcentajeMe,
            this.Resultado,
            this.ResultadoMN,
            this.ResultadoME,
            this.ImporteParcial});
			this.DataMember = "Concepto";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Imprimir,            
            this.ClaveInicial,
            this.ClaveFinal,
            this.ConsolidarMatrices,
            this.OrdenDeConsolidado});
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "19.1";
			this.Controls.SetChildIndex(this.PieDeDetalle, 0);
			this.Controls.SetChildIndex(this.EncabezadoDeDetalle, 0);
			this.Controls.SetChildIndex(this.DetailReport1, 0);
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
		/// <summary>
		/// Holds a WBS code, picked in the lookup or filled in by PreparaReporte with the first or
		/// last WBS when left empty in partial mode.
		/// </summary>
		protected DevExpress.XtraReports.Parameters.Parameter ClaveInicial;
		protected DevExpress.XtraReports.Parameters.Parameter ClaveFinal;
		/// <summary>
		/// Typed int and defaulting to "0" in the designer. PreparaReporte treats 1 as a partial
		/// print and any other value as a full one.
		/// </summary>
		protected DevExpress.XtraReports.Parameters.Parameter Imprimir;
		protected DevExpress.XtraReports.UI.CalculatedField Porcentaje;
		protected DevExpress.XtraReports.UI.CalculatedField PorcentajeMn;

		protected DevExpress.XtraReports.UI.CalculatedField PorcentajeMe;

		/// <summary>
		/// The designer expression here is replaced with one using the configured cost decimals
		/// every time the report is prepared.
		/// </summary>
		protected DevExpress.XtraReports.UI.CalculatedField Resultado;

		protected DevExpress.XtraReports.UI.CalculatedField ResultadoMN;

		protected DevExpress.XtraReports.UI.CalculatedField ResultadoME;
		protected DevExpress.XtraReports.UI.CalculatedField ImporteParcial;
		/// <summary>
		/// Groups on WBS with no sort order, so the groups follow the order of the already sorted
		/// Concepto list.
		/// </summary>
		protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeDetalle;
        /// <summary>
        /// Bound to the "Componente" member, grouped by resource type in EncabezadoDeTipo.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailReportBand DetailReport;
		protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeTipo;
		protected DevExpress.XtraReports.UI.DetailBand Componente;
		protected DevExpress.XtraReports.UI.GroupFooterBand PieDeTipo;
        /// <summary>
        /// Bound to the "Sobrecosto" member, which the Porcentaje and Resultado calculated fields
        /// read.
        /// </summary>
        protected DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        protected DevExpress.XtraReports.UI.ReportHeaderBand EncabezadoDeSobrecostos;
        protected DevExpress.XtraReports.UI.DetailBand Sobrecosto;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeSobrecostos;
		protected DevExpress.XtraReports.UI.GroupFooterBand PieDeDetalle;
		protected DevExpress.XtraReports.Parameters.Parameter OrdenDeConsolidado;
		/// <summary>
		/// A bool that defaults to False and gets no custom editor in
		/// CustomOnParametersRequestBeforeShow.
		/// </summary>
		protected DevExpress.XtraReports.Parameters.Parameter ConsolidarMatrices;
        #endregion
    }
}
