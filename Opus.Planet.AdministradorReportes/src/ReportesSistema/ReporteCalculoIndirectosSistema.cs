/*
 * Lays out and formats a report of indirect-cost calculations at run time, on top of an inherited
 * report. PreprocesaReporte first builds a group header caption and a group footer row from the
 * detail band's bound controls. It then widens the two fixed summary tables to match the detail
 * table. PreparaReporte runs the base preparation, can put each summary block on its own page, and
 * rewrites number formats from the configured decimal counts. The summary tables, and the cells
 * GeneraFormatoDecimales reformats by name and row index, are created in InitializeComponent, so
 * the designer's row order is state that both depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Opus.Commons;
using Jalrerex.Commons.Services.VisualReporting;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
	public class ReporteCalculoIndirectosSistema : Opus.Planet.AdministradorReportes.Reportes.ReporteCalculoIndirectos, IReporteSistema

	{
		/// <summary>
		/// A new, empty map is returned on every read.
		/// </summary>
		public Dictionary<string, string> EquivalenciasFieldName
		{
			get
			{
				return new Dictionary<string, string>();
			}
		}

		public ReporteCalculoIndirectosSistema()
		{
			InitializeComponent();
		}

		public ReporteCalculoIndirectosSistema(IContainer container) : base(container)
		{
			// The report adds itself to the given container, so it is disposed with that
			// container.
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Returns true whatever the base preparation returned.
		/// </summary>
		public override bool PreparaReporte()
		{
			// The base preparation runs before the page-break and format settings are applied on
			// top of it.
			base.PreparaReporte();

			// The parameter value is unboxed directly, so it must hold a bool; a null or a value
			// of another type throws here, before any formatting is applied.
			if ((bool)Parameters["pResultadoHojaAparte"].Value)
			{
				// Sub-bands 0 and 1 are the monthly and annualised blocks. Only one is visible,
				// chosen by TipoDeDeCalculoOficinaCentral, so both get the break and whichever
				// prints starts on its own page.
				Bands[BandKind.ReportFooter].SubBands[0].PageBreak = PageBreak.BeforeBand;
				Bands[BandKind.ReportFooter].SubBands[1].PageBreak = PageBreak.BeforeBand;
			}

			// Overwrites the designer's TextFormatString values each time preparation runs.
			GeneraFormatoDecimales();

			return true;
		}

		/// <summary>
		/// Appends one filler cell to every row of tbFija, then forces its width to the detail
		/// table's width. Each call appends again, so a second call on the same table leaves two
		/// filler cells per row.
		/// </summary>
		private void ProcesarSubBandasFooter(XRTable tbFija)
		{
			// Without a table in the detail band there is no width to match, so the footer tables
			// keep their designed size.
			var tbBase = Bands[BandKind.Detail].AllControls<XRTable>().FirstOrDefault();
			if (tbBase == null)
			{
				return;
			}

			tbFija.BeginInit();
			// The added cell fills the gap up to the detail table's right edge. For example, a
			// base Right of 2500 and a fixed-table Right of 1950.417 give a new cell 549.583 wide
			// in each row.
			var rightDif = tbBase.Right - tbFija.Right;
			foreach (XRTableRow row in tbFija.Rows)
			{
				var cell = new XRTableCell();

				row.Cells.Add(cell);
				cell.Width = rightDif;
			}

			tbFija.AdjustSize();
			// AdjustSize fits the table to its cells first. The width is then set explicitly, so
			// the table ends up exactly as wide as the detail table even when its cell sum
			// differs.
			tbFija.Width = tbBase.Width;
			
			tbFija.EndInit();
		}

		/// <summary>
		/// Builds one new row in the group header table and one in the group footer table, filled
		/// through a callback for each bound control in the detail band. Cells are appended in
		/// callback order, so footer columns follow the detail controls.
		/// </summary>
		private void ProcesaHeaderAndFooter()
		{
			var service = new ServicioManejoDeTags<ReporteModulo1Base>(this);

			var bandaHeader = Bands[BandKind.GroupHeader];
			var tbHeader = service.ObtenerContenedor(bandaHeader);
			tbHeader.BeginInit();
			tbHeader.Width = service.WidthEncabezado;
			var tbRowEncabezado = new XRTableRow();
			tbHeader.Rows.Add(tbRowEncabezado);
			tbRowEncabezado.Name = "tbRow" + bandaHeader.Name;


			var bandaFooter = Bands[BandKind.GroupFooter];
			var tbFooter = service.ObtenerContenedor(bandaFooter);
			tbFooter.BeginInit();
			XRTableRow tbRowFooter = new XRTableRow();
			tbFooter.Rows.Add(tbRowFooter);
			tbRowFooter.Name = "tbRow" + bandaFooter.Name;

			try
			{
				// indexControl is never changed, so every filler cell is named column + "Footer0";
				// for example, a Cantidad column gives "CantidadFooter0".
				var indexControl = 0;
				ProcesaTagsEspeciales(Bands[BandKind.Detail], (control, binding) =>
				{
					// Only the last segment of the data member is compared. A member with no dot
					// is used whole, because LastIndexOf returns -1.
					var indexColumnName = binding.DataMember.LastIndexOf('.');
					// For example, "Indirecto.TotalOficina" has its dot at index 9, so
					// Substring(10) gives "TotalOficina".
					var columnaNombre = binding.DataMember.Substring(indexColumnName + 1);

					if (columnaNombre == "Descripcion")
					{
						// The description column becomes the group caption spanning the header
						// row, plus a label in the footer.
						service.CreaTableCellEnRow(control, "[Agrupador.Descripcion]", tbRowEncabezado, control.Name + "Group", false, true).Width = tbRowEncabezado.Width;
						service.CreaTableCellEnRow(control, "Importe de [Agrupador.Descripcion]", tbRowFooter, control.Name + "Footer", false, true);
						return;
					}
					
					// Only the two total columns get summaries in the group footer. Every other
					// column gets an empty cell, so the footer columns line up with the detail
					// columns.
					if((columnaNombre == "TotalOficina" || columnaNombre == "TotalCampo"))
					{
						service.CreaTotalEnRow(tbRowFooter, control, binding, control.Name + "Footer");
						return;
					}


					service.CreaTableCellEnRow(control, "", tbRowFooter, columnaNombre + "Footer" + indexControl);
				});
			}
			catch (Exception)
			{
				// Rethrowing keeps the original stack trace; the work that matters here is in the
				// finally block.
				throw;
			}
			finally
			{
				// EndInit runs even when processing throws, so neither table is left in the middle
				// of initialisation.
				tbHeader.AdjustSize();
				tbHeader.EndInit();
				tbFooter.AdjustSize();
				tbFooter.EndInit();
			}
		}

		/// <summary>
		/// Cost cells are reached through their fields, but the percentage cells are looked up by
		/// table, row index and cell name. The percentage cells are in Table5 rows 4, 5 and 7 and
		/// Table1 rows 5, 6 and 8, so reordering designer rows or renaming a cell breaks these
		/// lookups.
		/// </summary>
		private void GeneraFormatoDecimales()
		{
			var formatoGenericoDecimales = string.Empty;
			// Builds one "0" per cost decimal. With Costos = 2 the format is "{0:#,##0.00}", so
			// 1234.5 shows as "1,234.50". This replaces the designer's "$" formats.
			for (int i = 1; i <= DecInfo.Costos; i++)
			{
				formatoGenericoDecimales += "0";
			}

			#region CalculoIndirectoOficinaPorcentaje

			// Only TextFormatString is changed. Each cell's XlsxFormatString keeps its designer
			// value, such as "$#,##0.00", so spreadsheet export does not follow these decimal
			// settings.
			var formatoTotalesCostoFormatString = "{0:#,##0." + formatoGenericoDecimales + "}";

			cellCDMensual.TextFormatString = formatoTotalesCostoFormatString;
			cellTotalOficinaMensual.TextFormatString = formatoTotalesCostoFormatString;
			cellTotalCampoMensual.TextFormatString = formatoTotalesCostoFormatString;

			#endregion CalculoIndirectoOficinaPorcentaje

			#region CalculoIndirectoOficinaAnualizado
			cellCDAnualizado.TextFormatString = formatoTotalesCostoFormatString;
			cellMontoDeObraEjecutada.TextFormatString = formatoTotalesCostoFormatString;
			cellTotalOficinaAnualizado.TextFormatString = formatoTotalesCostoFormatString;
			cellTotalCampoAnualizado.TextFormatString = formatoTotalesCostoFormatString;

			#endregion CalculoIndirectoOficinaAnualizado

			#region CalculoIndirectoOficinaPorcentaje

				// The percentage cells use the project's overhead-factor decimals instead of
				// DecInfo.Costos. With 4 the format is "{0:#,##0.0000}%", so 12.3456789 shows as
				// "12.3457%".
				var porcentajeGenericosSobrecostos = datosReporte.Proyecto.ConfiguracionDeCalculos.FactoresSobrecostos;
				// Cleared before reuse; otherwise the percentage digits would be appended to the
				// cost digits, so 2 and 4 decimals would give six zeros.
				formatoGenericoDecimales = string.Empty;
				for (int i = 1; i <= porcentajeGenericosSobrecostos; i++)
				{
					formatoGenericoDecimales += "0";
				}

				// The "%" sits outside the braces as literal text, so the value is not multiplied
				// by 100 the way a "%" inside the format would do.
				var porcentajeFormatoCostoFormatString = "{0:#,##0." + formatoGenericoDecimales + "}%";

				((XRTableCell)((XRTable)Bands[BandKind.ReportFooter].SubBands[0].Controls["Table5"]).Rows[4].Cells["tCellIndOfCenP"]).TextFormatString = porcentajeFormatoCostoFormatString;
				((XRTableCell)((XRTable)Bands[BandKind.ReportFooter].SubBands[0].Controls["Table5"]).Rows[5].Cells["tCellIndOfObrP"]).TextFormatString = porcentajeFormatoCostoFormatString;
				((XRTableCell)((XRTable)Bands[BandKind.ReportFooter].SubBands[0].Controls["Table5"]).Rows[7].Cells["tCellIndP"]).TextFormatString = porcentajeFormatoCostoFormatString;
				
			#endregion CalculoIndirectoOficinaPorcentaje

			#region CalculoIndirectoOficinaAnualizado

				((XRTableCell)((XRTable)Bands[BandKind.ReportFooter].SubBands[1].Controls["Table1"]).Rows[5].Cells["tCellIndOfCenA"]).TextFormatString = porcentajeFormatoCostoFormatString;
				((XRTableCell)((XRTable)Bands[BandKind.ReportFooter].SubBands[1].Controls["Table1"]).Rows[6].Cells["tCellIndOfObrA"]).TextFormatString = porcentajeFormatoCostoFormatString;
				((XRTableCell)((XRTable)Bands[BandKind.ReportFooter].SubBands[1].Controls["Table1"]).Rows[8].Cells["tCellIndA"]).TextFormatString = porcentajeFormatoCostoFormatString;

			#endregion CalculoIndirectoOficinaAnualizado
		}

		/// <summary>
		/// Every step appends rows or cells, so calling this twice adds a second header row, a
		/// second footer row and a second filler cell per fixed-table row.
		/// </summary>
		public void PreprocesaReporte()
		{
			// The header and footer are built first, then both fixed tables are widened to the
			// detail table.
			ProcesaHeaderAndFooter();
			// Both tables are widened whether or not their sub-band turns out to be visible.
			ProcesarSubBandasFooter(Table1);
			ProcesarSubBandasFooter(Table5);
		}

		/// <summary>
		/// Disposes the designer container when disposing explicitly, then lets the base report
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer

		private IContainer components;
		private DetailBand Detail;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		/// <summary>
		/// Visible only when ToInt(TipoDeDeCalculoOficinaCentral) is 1, while
		/// CalculoIndirectoOficinaAnualizado needs 0; with any other value neither block prints.
		/// </summary>
		private SubBand CalculoIndirectoOficinaPorcentaje;
		private SubBand CalculoIndirectoOficinaAnualizado;
		/// <summary>
		/// Eight-row percentage table: six content rows weighted 1/7 and two spacer rows weighted
		/// 1/14. At its 355.6 height, each content row is 50.8 high and each spacer 25.4.
		/// </summary>
		private XRTable Table5;
		private XRTableRow TableRow15;
		private XRTableCell tableCell55;
		private XRTableCell cellCDMensual;
		private XRTableRow TableRow16;
		private XRTableCell tableCell59;
		private XRTableCell cellTotalOficinaMensual;
		private XRTableRow TableRow17;
		private XRTableCell tableCell63;
		private XRTableCell cellTotalCampoMensual;
		private XRTableRow TableRow18;
		private XRTableCell tableCell67;
		private XRTableCell tCellIndOfCenP;
		private XRTableRow TableRow19;
		private XRTableCell tableCell71;
		private XRTableCell tCellIndOfObrP;
		private XRTableCell tableCell75;
		private XRTableCell tCellIndP;
		/// <summary>
		/// Nine-row annualised table; its percentage cells sit at rows 5, 6 and 8, the indexes
		/// GeneraFormatoDecimales uses.
		/// </summary>
		private XRTable Table1;
		private XRTableRow xrTableRow1;
		private XRTableCell xrTableCell1;
		private XRTableCell cellCDAnualizado;
		private XRTableRow xrTableRow2;
		private XRTableCell xrTableCell3;
		private XRTableCell cellMontoDeObraEjecutada;
		private XRTableRow xrTableRow3;
		private XRTableCell xrTableCell5;
		private XRTableCell cellTotalOficinaAnualizado;
		private XRTableRow xrTableRow4;
		private XRTableCell xrTableCell7;
		private XRTableCell cellTotalCampoAnualizado;
		private XRTableRow xrTableRow5;
		private XRTableCell xrTableCell9;
		private XRTableCell tCellIndOfCenA;
		private XRTableRow xrTableRow7;
		private XRTableCell xrTableCell13;
		private XRTableCell tCellIndOfObrA;
		private XRTableRow xrTableRow6;
		private XRTableCell xrTableCell11;
		private XRTableCell tCellIndA;
		private XRTableRow xrTableRow8;
		private XRTableCell xrTableCell15;
		private XRTableCell xrTableCell16;
		private XRTableRow xrTableRow9;
		private XRTableCell xrTableCell17;
		private XRTableCell xrTableCell18;
		private XRTableRow TableRow20;
		private XRTableRow xrTableRow10;
		private XRTableCell xrTableCell19;
		private XRTableCell xrTableCell20;
		private XRTableRow xrTableRow11;
		private XRTableCell xrTableCell21;
		private XRTableCell xrTableCell22;

		/// <summary>
		/// Builds both summary sub-bands and attaches them to PieDeReporte. With Dpi 254 every size
		/// is in tenths of a millimetre, so the 1950.417-wide tables are about 195 mm. Totals use
		/// report-level running summaries, and the percentage cells read their expressions and tags
		/// from resources.
		/// </summary>
		private void InitializeComponent()
		{
			XRSummary xrSummary1 = new XRSummary();
			XRSummary xrSummary2 = new XRSummary();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ReporteCalculoIndirectosSistema));
			XRSummary xrSummary3 = new XRSummary();
			XRSummary xrSummary4 = new XRSummary();
			XRSummary xrSummary5 = new XRSummary();
			XRSummary xrSummary6 = new XRSummary();
			XRSummary xrSummary7 = new XRSummary();
			XRSummary xrSummary8 = new XRSummary();
			XRSummary xrSummary9 = new XRSummary();
			Detail = new DetailBand();
			TopMargin = new TopMarginBand();
			BottomMargin = new BottomMarginBand();
			CalculoIndirectoOficinaPorcentaje = new SubBand();
			Table5 = new XRTable();
			TableRow15 = new XRTableRow();
			tableCell55 = new XRTableCell();
			cellCDMensual = new XRTableCell();
			TableRow16 = new XRTableRow();
			tableCell59 = new XRTableCell();
			cellTotalOficinaMensual = new XRTableCell();
			TableRow17 = new XRTableRow();
			tableCell63 = new XRTableCell();
			cellTotalCampoMensual = new XRTableCell();
			xrTableRow8 = new XRTableRow();
			xrTableCell15 = new XRTableCell();
			xrTableCell16 = new XRTableCell();
			TableRow18 = new XRTableRow();
			tableCell67 = new XRTableCell();
			tCellIndOfCenP = new XRTableCell();
			TableRow19 = new XRTableRow();
			tableCell71 = new XRTableCell();
			tCellIndOfObrP = new XRTableCell();
			xrTableRow9 = new XRTableRow();
			xrTableCell17 = new XRTableCell();
			xrTableCell18 = new XRTableCell();
			TableRow20 = new XRTableRow();
			tableCell75 = new XRTableCell();
			tCellIndP = new XRTableCell();
			CalculoIndirectoOficinaAnualizado = new SubBand();
			Table1 = new XRTable();
			xrTableRow1 = new XRTableRow();
			xrTableCell1 = new XRTableCell();
			cellCDAnualizado = new XRTableCell();
			xrTableRow2 = new XRTableRow();
			xrTableCell3 = new XRTableCell();
			cellMontoDeObraEjecutada = new XRTableCell();
			xrTableRow3 = new XRTableRow();
			xrTableCell5 = new XRTableCell();
			cellTotalOficinaAnualizado = new XRTableCell();
			xrTableRow4 = new XRTableRow();
			xrTableCell7 = new XRTableCell();
			cellTotalCampoAnualizado = new XRTableCell();
			xrTableRow10 = new XRTableRow();
			xrTableCell19 = new XRTableCell();
			xrTableCell20 = new XRTableCell();
			xrTableRow5 = new XRTableRow();
			xrTableCell9 = new XRTableCell();
			tCellIndOfCenA = new XRTableCell();
			xrTableRow7 = new XRTableRow();
			xrTableCell13 = new XRTableCell();
			tCellIndOfObrA = new XRTableCell();
			xrTableRow11 = new XRTableRow();
			xrTableCell21 = new XRTableCell();
			xrTableCell22 = new XRTableCell();
			xrTableRow6 = new XRTableRow();
			xrTableCell11 = new XRTableCell();
			tCellIndA = new XRTableCell();
			((ISupportInitialize)bindingSource).BeginInit();
			((ISupportInitialize)Table5).BeginInit();
			((ISupportInitialize)Table1).BeginInit();
			((ISupportInitialize)this).BeginInit();
			// 
			// PieDeReporte
			// 
			PieDeReporte.HeightF = 13.22917F;
			PieDeReporte.SubBands.AddRange(new SubBand[] { CalculoIndirectoOficinaPorcentaje, CalculoIndirectoOficinaAnualizado });
			// 
			// Detail
			// 
			Detail.Name = "Detail";
			// 
			// TopMargin
			// 
			TopMargin.Name = "TopMargin";
			// 
			// BottomMargin
			// 
			BottomMargin.Name = "BottomMargin";
			// 
			// CalculoIndirectoOficinaPorcentaje
			// 
			CalculoIndirectoOficinaPorcentaje.Controls.AddRange(new XRControl[] { Table5 });
			CalculoIndirectoOficinaPorcentaje.Dpi = 254F;
			CalculoIndirectoOficinaPorcentaje.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Visible", "ToInt([Proyecto].[ConfiguracionDeGastosIndirectos].[TipoDeDeCalculoOficinaCentral]) == 1") });
			CalculoIndirectoOficinaPorcentaje.HeightF = 409.0458F;
			CalculoIndirectoOficinaPorcentaje.KeepTogether = true;
			CalculoIndirectoOficinaPorcentaje.Name = "CalculoIndirectoOficinaPorcentaje";
			// 
			// Table5
			// 
			Table5.Dpi = 254F;
			Table5.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Table5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 53.44571F);
			Table5.Name = "Table5";
			Table5.Rows.AddRange(new XRTableRow[] { TableRow15, TableRow16, TableRow17, xrTableRow8, TableRow18, TableRow19, xrTableRow9, TableRow20 });
			Table5.SizeF = new SizeF(1950.417F, 355.6F);
			Table5.StylePriority.UseFont = false;
			// 
			// TableRow15
			// 
			TableRow15.Cells.AddRange(new XRTableCell[] { tableCell55, cellCDMensual });
			TableRow15.Dpi = 254F;
			TableRow15.Name = "TableRow15";
			TableRow15.Weight = 0.14285714285714285D;
			// 
			// tableCell55
			// 
			tableCell55.BackColor = Color.Transparent;
			tableCell55.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tableCell55.BorderWidth = 1F;
			tableCell55.CanGrow = false;
			tableCell55.Dpi = 254F;
			tableCell55.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			tableCell55.ForeColor = Color.Black;
			tableCell55.Name = "tableCell55";
			tableCell55.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tableCell55.StylePriority.UseFont = false;
			tableCell55.StylePriority.UseForeColor = false;
			tableCell55.StylePriority.UseTextAlignment = false;
			tableCell55.Text = "A) Costo directo de la obra";
			tableCell55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			tableCell55.Weight = 0.5399261057187905D;
			tableCell55.XlsxFormatString = "General";
			// 
			// cellCDMensual
			// 
			cellCDMensual.BackColor = Color.Transparent;
			cellCDMensual.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			cellCDMensual.BorderWidth = 1F;
			cellCDMensual.CanGrow = false;
			cellCDMensual.Dpi = 254F;
			cellCDMensual.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Proyecto].[HojaDePresupuesto].[CostoDirectoTotal]") });
			cellCDMensual.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			cellCDMensual.ForeColor = Color.Black;
			cellCDMensual.Name = "cellCDMensual";
			cellCDMensual.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			cellCDMensual.StylePriority.UseFont = false;
			cellCDMensual.StylePriority.UseForeColor = false;
			cellCDMensual.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			cellCDMensual.TextFormatString = "{0:$#,##0.00}";
			cellCDMensual.Weight = 0.12161244504116199D;
			cellCDMensual.XlsxFormatString = "$#,##0.00";
			// 
			// TableRow16
			// 
			TableRow16.Cells.AddRange(new XRTableCell[] { tableCell59, cellTotalOficinaMensual });
			TableRow16.Dpi = 254F;
			TableRow16.Name = "TableRow16";
			TableRow16.Weight = 0.14285714285714285D;
			// 
			// tableCell59
			// 
			tableCell59.BackColor = Color.Transparent;
			tableCell59.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tableCell59.BorderWidth = 1F;
			tableCell59.CanGrow = false;
			tableCell59.Dpi = 254F;
			tableCell59.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tableCell59.ForeColor = Color.Black;
			tableCell59.Name = "tableCell59";
			tableCell59.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tableCell59.StylePriority.UseFont = false;
			tableCell59.StylePriority.UseTextAlignment = false;
			tableCell59.Text = "B) Gastos de oficina central para la obra";
			tableCell59.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			tableCell59.Weight = 0.5399261057187905D;
			tableCell59.XlsxFormatString = "General";
			// 
			// cellTotalOficinaMensual
			// 
			cellTotalOficinaMensual.BackColor = Color.Transparent;
			cellTotalOficinaMensual.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			cellTotalOficinaMensual.BorderWidth = 1F;
			cellTotalOficinaMensual.CanGrow = false;
			cellTotalOficinaMensual.Dpi = 254F;
			cellTotalOficinaMensual.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Sum([TotalOficina])") });
			cellTotalOficinaMensual.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			cellTotalOficinaMensual.ForeColor = Color.Black;
			cellTotalOficinaMensual.Name = "cellTotalOficinaMensual";
			cellTotalOficinaMensual.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			cellTotalOficinaMensual.StylePriority.UseFont = false;
			xrSummary1.Running = SummaryRunning.Report;
			cellTotalOficinaMensual.Summary = xrSummary1;
			cellTotalOficinaMensual.Tag = "Suma([Indirecto.TotalOficina])";
			cellTotalOficinaMensual.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			cellTotalOficinaMensual.TextFormatString = "{0:$#,##0.00}";
			cellTotalOficinaMensual.Weight = 0.12161244504116199D;
			cellTotalOficinaMensual.XlsxFormatString = "$ ###,###,##0.00";
			// 
			// TableRow17
			// 
			TableRow17.Cells.AddRange(new XRTableCell[] { tableCell63, cellTotalCampoMensual });
			TableRow17.Dpi = 254F;
			TableRow17.Name = "TableRow17";
			TableRow17.Weight = 0.14285714285714285D;
			// 
			// tableCell63
			// 
			tableCell63.BackColor = Color.Transparent;
			tableCell63.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tableCell63.BorderWidth = 1F;
			tableCell63.CanGrow = false;
			tableCell63.Dpi = 254F;
			tableCell63.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tableCell63.ForeColor = Color.Black;
			tableCell63.Name = "tableCell63";
			tableCell63.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tableCell63.StylePriority.UseFont = false;
			tableCell63.StylePriority.UseTextAlignment = false;
			tableCell63.Text = "C) Indirectos de la oficina en obra";
			tableCell63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			tableCell63.Weight = 0.5399261057187905D;
			tableCell63.XlsxFormatString = "General";
			// 
			// cellTotalCampoMensual
			// 
			cellTotalCampoMensual.BackColor = Color.Transparent;
			cellTotalCampoMensual.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			cellTotalCampoMensual.BorderWidth = 1F;
			cellTotalCampoMensual.CanGrow = false;
			cellTotalCampoMensual.Dpi = 254F;
			cellTotalCampoMensual.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Sum([TotalCampo])") });
			cellTotalCampoMensual.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			cellTotalCampoMensual.ForeColor = Color.Black;
			cellTotalCampoMensual.Name = "cellTotalCampoMensual";
			cellTotalCampoMensual.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			cellTotalCampoMensual.StylePriority.UseFont = false;
			xrSummary2.Running = SummaryRunning.Report;
			cellTotalCampoMensual.Summary = xrSummary2;
			cellTotalCampoMensual.Tag = "Suma([Indirecto.TotalCampo])";
			cellTotalCampoMensual.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			cellTotalCampoMensual.TextFormatString = "{0:$#,##0.00}";
			cellTotalCampoMensual.Weight = 0.12161244504116199D;
			cellTotalCampoMensual.XlsxFormatString = "$ ###,###,##0.00";
			// 
			// xrTableRow8
			// 
			xrTableRow8.Cells.AddRange(new XRTableCell[] { xrTableCell15, xrTableCell16 });
			xrTableRow8.Dpi = 254F;
			xrTableRow8.Name = "xrTableRow8";
			xrTableRow8.Weight = 0.07142857142857142D;
			// 
			// xrTableCell15
			// 
			xrTableCell15.BackColor = Color.Transparent;
			xrTableCell15.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell15.BorderWidth = 1F;
			xrTableCell15.Dpi = 254F;
			xrTableCell15.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell15.ForeColor = Color.Black;
			xrTableCell15.Multiline = true;
			xrTableCell15.Name = "xrTableCell15";
			xrTableCell15.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell15.StylePriority.UseBackColor = false;
			xrTableCell15.StylePriority.UseBorderDashStyle = false;
			xrTableCell15.StylePriority.UseBorderWidth = false;
			xrTableCell15.StylePriority.UseFont = false;
			xrTableCell15.StylePriority.UseForeColor = false;
			xrTableCell15.StylePriority.UsePadding = false;
			xrTableCell15.StylePriority.UseTextAlignment = false;
			xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell15.Weight = 0.5399261057187905D;
			// 
			// xrTableCell16
			// 
			xrTableCell16.BackColor = Color.Transparent;
			xrTableCell16.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell16.BorderWidth = 1F;
			xrTableCell16.Dpi = 254F;
			xrTableCell16.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell16.ForeColor = Color.Black;
			xrTableCell16.Multiline = true;
			xrTableCell16.Name = "xrTableCell16";
			xrTableCell16.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell16.StylePriority.UseBackColor = false;
			xrTableCell16.StylePriority.UseBorderDashStyle = false;
			xrTableCell16.StylePriority.UseBorderWidth = false;
			xrTableCell16.StylePriority.UseFont = false;
			xrTableCell16.StylePriority.UseForeColor = false;
			xrTableCell16.StylePriority.UsePadding = false;
			xrTableCell16.StylePriority.UseTextAlignment = false;
			xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			xrTableCell16.Weight = 0.12161244504116199D;
			// 
			// TableRow18
			// 
			TableRow18.Cells.AddRange(new XRTableCell[] { tableCell67, tCellIndOfCenP });
			TableRow18.Dpi = 254F;
			TableRow18.Name = "TableRow18";
			TableRow18.Weight = 0.14285714285714285D;
			// 
			// tableCell67
			// 
			tableCell67.BackColor = Color.Transparent;
			tableCell67.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tableCell67.BorderWidth = 1F;
			tableCell67.CanGrow = false;
			tableCell67.Dpi = 254F;
			tableCell67.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tableCell67.ForeColor = Color.Black;
			tableCell67.Name = "tableCell67";
			tableCell67.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tableCell67.StylePriority.UseFont = false;
			tableCell67.StylePriority.UseTextAlignment = false;
			tableCell67.Text = "D) % Indirectos de oficina central = (B/A)100";
			tableCell67.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			tableCell67.Weight = 0.5399261057187905D;
			tableCell67.XlsxFormatString = "General";
			// 
			// tCellIndOfCenP
			// 
			tCellIndOfCenP.BackColor = Color.Transparent;
			tCellIndOfCenP.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tCellIndOfCenP.BorderWidth = 1F;
			tCellIndOfCenP.CanGrow = false;
			tCellIndOfCenP.Dpi = 254F;
			tCellIndOfCenP.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", resources.GetString("tCellIndOfCenP.ExpressionBindings")) });
			tCellIndOfCenP.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tCellIndOfCenP.ForeColor = Color.Black;
			tCellIndOfCenP.Name = "tCellIndOfCenP";
			tCellIndOfCenP.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tCellIndOfCenP.StylePriority.UseFont = false;
			xrSummary3.Func = SummaryFunc.Custom;
			xrSummary3.Running = SummaryRunning.Report;
			tCellIndOfCenP.Summary = xrSummary3;
			tCellIndOfCenP.Tag = resources.GetString("tCellIndOfCenP.Tag");
			tCellIndOfCenP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			tCellIndOfCenP.Weight = 0.12161244504116199D;
			tCellIndOfCenP.XlsxFormatString = "#,##0.0000\"%\"";
			// 
			// TableRow19
			// 
			TableRow19.Cells.AddRange(new XRTableCell[] { tableCell71, tCellIndOfObrP });
			TableRow19.Dpi = 254F;
			TableRow19.Name = "TableRow19";
			TableRow19.Weight = 0.14285714285714282D;
			// 
			// tableCell71
			// 
			tableCell71.BackColor = Color.Transparent;
			tableCell71.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tableCell71.BorderWidth = 1F;
			tableCell71.CanGrow = false;
			tableCell71.Dpi = 254F;
			tableCell71.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tableCell71.ForeColor = Color.Black;
			tableCell71.Name = "tableCell71";
			tableCell71.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tableCell71.StylePriority.UseFont = false;
			tableCell71.StylePriority.UseTextAlignment = false;
			tableCell71.Text = "E) % Indirectos de oficina en obra = (C/A)100";
			tableCell71.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			tableCell71.Weight = 0.5399261057187905D;
			tableCell71.XlsxFormatString = "General";
			// 
			// tCellIndOfObrP
			// 
			tCellIndOfObrP.BackColor = Color.Transparent;
			tCellIndOfObrP.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tCellIndOfObrP.BorderWidth = 1F;
			tCellIndOfObrP.CanGrow = false;
			tCellIndOfObrP.Dpi = 254F;
			tCellIndOfObrP.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", resources.GetString("tCellIndOfObrP.ExpressionBindings")) });
			tCellIndOfObrP.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tCellIndOfObrP.ForeColor = Color.Black;
			tCellIndOfObrP.Name = "tCellIndOfObrP";
			tCellIndOfObrP.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tCellIndOfObrP.StylePriority.UseFont = false;
			xrSummary4.Func = SummaryFunc.Custom;
			xrSummary4.Running = SummaryRunning.Report;
			tCellIndOfObrP.Summary = xrSummary4;
			tCellIndOfObrP.Tag = resources.GetString("tCellIndOfObrP.Tag");
			tCellIndOfObrP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			tCellIndOfObrP.Weight = 0.12161244504116199D;
			tCellIndOfObrP.XlsxFormatString = "#,##0.0000\"%\"";
			// 
			// xrTableRow9
			// 
			xrTableRow9.Cells.AddRange(new XRTableCell[] { xrTableCell17, xrTableCell18 });
			xrTableRow9.Dpi = 254F;
			xrTableRow9.Name = "xrTableRow9";
			xrTableRow9.Weight = 0.07142857142857142D;
			// 
			// xrTableCell17
			// 
			xrTableCell17.BackColor = Color.Transparent;
			xrTableCell17.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell17.BorderWidth = 1F;
			xrTableCell17.Dpi = 254F;
			xrTableCell17.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell17.ForeColor = Color.Black;
			xrTableCell17.Multiline = true;
			xrTableCell17.Name = "xrTableCell17";
			xrTableCell17.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell17.StylePriority.UseBackColor = false;
			xrTableCell17.StylePriority.UseBorderDashStyle = false;
			xrTableCell17.StylePriority.UseBorderWidth = false;
			xrTableCell17.StylePriority.UseFont = false;
			xrTableCell17.StylePriority.UseForeColor = false;
			xrTableCell17.StylePriority.UsePadding = false;
			xrTableCell17.StylePriority.UseTextAlignment = false;
			xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell17.Weight = 0.5399261057187905D;
			// 
			// xrTableCell18
			// 
			xrTableCell18.BackColor = Color.Transparent;
			xrTableCell18.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell18.BorderWidth = 1F;
			xrTableCell18.Dpi = 254F;
			xrTableCell18.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell18.ForeColor = Color.Black;
			xrTableCell18.Multiline = true;
			xrTableCell18.Name = "xrTableCell18";
			xrTableCell18.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell18.StylePriority.UseBackColor = false;
			xrTableCell18.StylePriority.UseBorderDashStyle = false;
			xrTableCell18.StylePriority.UseBorderWidth = false;
			xrTableCell18.StylePriority.UseFont = false;
			xrTableCell18.StylePriority.UseForeColor = false;
			xrTableCell18.StylePriority.UsePadding = false;
			xrTableCell18.StylePriority.UseTextAlignment = false;
			xrTableCell18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			xrTableCell18.Weight = 0.12161244504116199D;
			// 
			// TableRow20
			// 
			TableRow20.Cells.AddRange(new XRTableCell[] { tableCell75, tCellIndP });
			TableRow20.Dpi = 254F;
			TableRow20.Name = "TableRow20";
			TableRow20.Weight = 0.14285714285714285D;
			// 
			// tableCell75
			// 
			tableCell75.BackColor = Color.Transparent;
			tableCell75.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tableCell75.BorderWidth = 1F;
			tableCell75.CanGrow = false;
			tableCell75.Dpi = 254F;
			tableCell75.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tableCell75.ForeColor = Color.Black;
			tableCell75.Name = "tableCell75";
			tableCell75.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tableCell75.StylePriority.UseFont = false;
			tableCell75.StylePriority.UseTextAlignment = false;
			tableCell75.Text = "% Indirectos = D + E";
			tableCell75.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			tableCell75.Weight = 0.5399261057187905D;
			tableCell75.XlsxFormatString = "General";
			// 
			// tCellIndP
			// 
			tCellIndP.BackColor = Color.Transparent;
			tCellIndP.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tCellIndP.BorderWidth = 1F;
			tCellIndP.CanGrow = false;
			tCellIndP.Dpi = 254F;
			tCellIndP.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", resources.GetString("tCellIndP.ExpressionBindings")) });
			tCellIndP.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tCellIndP.ForeColor = Color.Black;
			tCellIndP.Name = "tCellIndP";
			tCellIndP.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tCellIndP.StylePriority.UseFont = false;
			xrSummary5.Func = SummaryFunc.Custom;
			xrSummary5.Running = SummaryRunning.Report;
			tCellIndP.Summary = xrSummary5;
			tCellIndP.Tag = resources.GetString("tCellIndP.Tag");
			tCellIndP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			tCellIndP.Weight = 0.12161244504116199D;
			tCellIndP.XlsxFormatString = "#,##0.0000\"%\"";
			// 
			// CalculoIndirectoOficinaAnualizado
			// 
			CalculoIndirectoOficinaAnualizado.Controls.AddRange(new XRControl[] { Table1 });
			CalculoIndirectoOficinaAnualizado.Dpi = 254F;
			CalculoIndirectoOficinaAnualizado.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Visible", "ToInt([Proyecto].[ConfiguracionDeGastosIndirectos].[TipoDeDeCalculoOficinaCentral]) == 0") });
			CalculoIndirectoOficinaAnualizado.HeightF = 456.6708F;
			CalculoIndirectoOficinaAnualizado.KeepTogether = true;
			CalculoIndirectoOficinaAnualizado.Name = "CalculoIndirectoOficinaAnualizado";
			// 
			// Table1
			// 
			Table1.Dpi = 254F;
			Table1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Table1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50.27067F);
			Table1.Name = "Table1";
			Table1.Rows.AddRange(new XRTableRow[] { xrTableRow1, xrTableRow2, xrTableRow3, xrTableRow4, xrTableRow10, xrTableRow5, xrTableRow7, xrTableRow11, xrTableRow6 });
			Table1.SizeF = new SizeF(1950.417F, 406.4F);
			Table1.StylePriority.UseFont = false;
			// 
			// xrTableRow1
			// 
			xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTableCell1, cellCDAnualizado });
			xrTableRow1.Dpi = 254F;
			xrTableRow1.Name = "xrTableRow1";
			xrTableRow1.Weight = 0.08641975171221614D;
			// 
			// xrTableCell1
			// 
			xrTableCell1.BackColor = Color.Transparent;
			xrTableCell1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell1.BorderWidth = 1F;
			xrTableCell1.CanGrow = false;
			xrTableCell1.Dpi = 254F;
			xrTableCell1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			xrTableCell1.ForeColor = Color.Black;
			xrTableCell1.Name = "xrTableCell1";
			xrTableCell1.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			xrTableCell1.StylePriority.UseFont = false;
			xrTableCell1.StylePriority.UseForeColor = false;
			xrTableCell1.StylePriority.UseTextAlignment = false;
			xrTableCell1.Text = "A) Costo directo de la obra";
			xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell1.Weight = 0.6905984169425874D;
			xrTableCell1.XlsxFormatString = "General";
			// 
			// cellCDAnualizado
			// 
			cellCDAnualizado.BackColor = Color.Transparent;
			cellCDAnualizado.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			cellCDAnualizado.BorderWidth = 1F;
			cellCDAnualizado.CanGrow = false;
			cellCDAnualizado.Dpi = 254F;
			cellCDAnualizado.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Proyecto].[HojaDePresupuesto].[CostoDirectoTotal]") });
			cellCDAnualizado.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			cellCDAnualizado.ForeColor = Color.Black;
			cellCDAnualizado.Name = "cellCDAnualizado";
			cellCDAnualizado.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			cellCDAnualizado.StylePriority.UseFont = false;
			cellCDAnualizado.StylePriority.UseForeColor = false;
			cellCDAnualizado.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			cellCDAnualizado.TextFormatString = "{0:$#,##0.00}";
			cellCDAnualizado.Weight = 0.15554972098186617D;
			cellCDAnualizado.XlsxFormatString = "$#,##0.00";
			// 
			// xrTableRow2
			// 
			xrTableRow2.Cells.AddRange(new XRTableCell[] { xrTableCell3, cellMontoDeObraEjecutada });
			xrTableRow2.Dpi = 254F;
			xrTableRow2.Name = "xrTableRow2";
			xrTableRow2.Weight = 0.08641975171221612D;
			// 
			// xrTableCell3
			// 
			xrTableCell3.BackColor = Color.Transparent;
			xrTableCell3.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell3.BorderWidth = 1F;
			xrTableCell3.CanGrow = false;
			xrTableCell3.Dpi = 254F;
			xrTableCell3.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			xrTableCell3.ForeColor = Color.Black;
			xrTableCell3.Name = "xrTableCell3";
			xrTableCell3.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			xrTableCell3.StylePriority.UseFont = false;
			xrTableCell3.StylePriority.UseTextAlignment = false;
			xrTableCell3.Text = "B) Monto de obra ejecutada anual";
			xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell3.Weight = 0.6905984169425874D;
			xrTableCell3.XlsxFormatString = "General";
			// 
			// cellMontoDeObraEjecutada
			// 
			cellMontoDeObraEjecutada.BackColor = Color.Transparent;
			cellMontoDeObraEjecutada.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			cellMontoDeObraEjecutada.BorderWidth = 1F;
			cellMontoDeObraEjecutada.CanGrow = false;
			cellMontoDeObraEjecutada.Dpi = 254F;
			cellMontoDeObraEjecutada.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Proyecto].[ConfiguracionDeGastosIndirectos].[MontoIngresoAnual]") });
			cellMontoDeObraEjecutada.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			cellMontoDeObraEjecutada.ForeColor = Color.Black;
			cellMontoDeObraEjecutada.Name = "cellMontoDeObraEjecutada";
			cellMontoDeObraEjecutada.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			cellMontoDeObraEjecutada.StylePriority.UseFont = false;
			cellMontoDeObraEjecutada.Tag = "Suma([Indirecto.TotalOficina])";
			cellMontoDeObraEjecutada.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			cellMontoDeObraEjecutada.TextFormatString = "{0:$#,##0.00}";
			cellMontoDeObraEjecutada.Weight = 0.15554972098186617D;
			cellMontoDeObraEjecutada.XlsxFormatString = "$ ###,###,##0.00";
			// 
			// xrTableRow3
			// 
			xrTableRow3.Cells.AddRange(new XRTableCell[] { xrTableCell5, cellTotalOficinaAnualizado });
			xrTableRow3.Dpi = 254F;
			xrTableRow3.Name = "xrTableRow3";
			xrTableRow3.Weight = 0.08641975171221614D;
			// 
			// xrTableCell5
			// 
			xrTableCell5.BackColor = Color.Transparent;
			xrTableCell5.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell5.BorderWidth = 1F;
			xrTableCell5.CanGrow = false;
			xrTableCell5.Dpi = 254F;
			xrTableCell5.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			xrTableCell5.ForeColor = Color.Black;
			xrTableCell5.Name = "xrTableCell5";
			xrTableCell5.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			xrTableCell5.StylePriority.UseFont = false;
			xrTableCell5.StylePriority.UseTextAlignment = false;
			xrTableCell5.Text = "C) Importe indirecto de oficina central";
			xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell5.Weight = 0.6905984169425874D;
			xrTableCell5.XlsxFormatString = "General";
			// 
			// cellTotalOficinaAnualizado
			// 
			cellTotalOficinaAnualizado.BackColor = Color.Transparent;
			cellTotalOficinaAnualizado.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			cellTotalOficinaAnualizado.BorderWidth = 1F;
			cellTotalOficinaAnualizado.CanGrow = false;
			cellTotalOficinaAnualizado.Dpi = 254F;
			cellTotalOficinaAnualizado.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Sum([TotalOficina])") });
			cellTotalOficinaAnualizado.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			cellTotalOficinaAnualizado.ForeColor = Color.Black;
			cellTotalOficinaAnualizado.Name = "cellTotalOficinaAnualizado";
			cellTotalOficinaAnualizado.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			cellTotalOficinaAnualizado.StylePriority.UseFont = false;
			xrSummary6.Running = SummaryRunning.Report;
			cellTotalOficinaAnualizado.Summary = xrSummary6;
			cellTotalOficinaAnualizado.Tag = "Suma([Indirecto.TotalCampo])";
			cellTotalOficinaAnualizado.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			cellTotalOficinaAnualizado.TextFormatString = "{0:$#,##0.00}";
			cellTotalOficinaAnualizado.Weight = 0.15554972098186617D;
			cellTotalOficinaAnualizado.XlsxFormatString = "$ ###,###,##0.00";
			// 
			// xrTableRow4
			// 
			xrTableRow4.Cells.AddRange(new XRTableCell[] { xrTableCell7, cellTotalCampoAnualizado });
			xrTableRow4.Dpi = 254F;
			xrTableRow4.Name = "xrTableRow4";
			xrTableRow4.Weight = 0.08641975171221614D;
			// 
			// xrTableCell7
			// 
			xrTableCell7.BackColor = Color.Transparent;
			xrTableCell7.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell7.BorderWidth = 1F;
			xrTableCell7.CanGrow = false;
			xrTableCell7.Dpi = 254F;
			xrTableCell7.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			xrTableCell7.ForeColor = Color.Black;
			xrTableCell7.Name = "xrTableCell7";
			xrTableCell7.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			xrTableCell7.StylePriority.UseFont = false;
			xrTableCell7.StylePriority.UseTextAlignment = false;
			xrTableCell7.Text = "D) Importe indirecto de oficina de campo";
			xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell7.Weight = 0.6905984169425874D;
			xrTableCell7.XlsxFormatString = "General";
			// 
			// cellTotalCampoAnualizado
			// 
			cellTotalCampoAnualizado.BackColor = Color.Transparent;
			cellTotalCampoAnualizado.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			cellTotalCampoAnualizado.BorderWidth = 1F;
			cellTotalCampoAnualizado.CanGrow = false;
			cellTotalCampoAnualizado.Dpi = 254F;
			cellTotalCampoAnualizado.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Sum([TotalCampo])") });
			cellTotalCampoAnualizado.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			cellTotalCampoAnualizado.ForeColor = Color.Black;
			cellTotalCampoAnualizado.Name = "cellTotalCampoAnualizado";
			cellTotalCampoAnualizado.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			cellTotalCampoAnualizado.StylePriority.UseFont = false;
			xrSummary7.Func = SummaryFunc.Custom;
			xrSummary7.Running = SummaryRunning.Report;
			cellTotalCampoAnualizado.Summary = xrSummary7;
			cellTotalCampoAnualizado.Tag = resources.GetString("cellTotalCampoAnualizado.Tag");
			cellTotalCampoAnualizado.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			cellTotalCampoAnualizado.TextFormatString = "{0:$#,##0.00}";
			cellTotalCampoAnualizado.Weight = 0.15554972098186617D;
			cellTotalCampoAnualizado.XlsxFormatString = "#,##0.0000\"%\"";
			// 
			// xrTableRow10
			// 
			xrTableRow10.Cells.AddRange(new XRTableCell[] { xrTableCell19, xrTableCell20 });
			xrTableRow10.Dpi = 254F;
			xrTableRow10.Name = "xrTableRow10";
			xrTableRow10.Weight = 0.04320987402463472D;
			// 
			// xrTableCell19
			// 
			xrTableCell19.BackColor = Color.Transparent;
			xrTableCell19.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell19.BorderWidth = 1F;
			xrTableCell19.Dpi = 254F;
			xrTableCell19.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell19.ForeColor = Color.Black;
			xrTableCell19.Multiline = true;
			xrTableCell19.Name = "xrTableCell19";
			xrTableCell19.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell19.StylePriority.UseBackColor = false;
			xrTableCell19.StylePriority.UseBorderDashStyle = false;
			xrTableCell19.StylePriority.UseBorderWidth = false;
			xrTableCell19.StylePriority.UseFont = false;
			xrTableCell19.StylePriority.UseForeColor = false;
			xrTableCell19.StylePriority.UsePadding = false;
			xrTableCell19.StylePriority.UseTextAlignment = false;
			xrTableCell19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell19.Weight = 0.6905984169425874D;
			// 
			// xrTableCell20
			// 
			xrTableCell20.BackColor = Color.Transparent;
			xrTableCell20.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell20.BorderWidth = 1F;
			xrTableCell20.Dpi = 254F;
			xrTableCell20.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell20.ForeColor = Color.Black;
			xrTableCell20.Multiline = true;
			xrTableCell20.Name = "xrTableCell20";
			xrTableCell20.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell20.StylePriority.UseBackColor = false;
			xrTableCell20.StylePriority.UseBorderDashStyle = false;
			xrTableCell20.StylePriority.UseBorderWidth = false;
			xrTableCell20.StylePriority.UseFont = false;
			xrTableCell20.StylePriority.UseForeColor = false;
			xrTableCell20.StylePriority.UsePadding = false;
			xrTableCell20.StylePriority.UseTextAlignment = false;
			xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			xrTableCell20.Weight = 0.15554972098186617D;
			// 
			// xrTableRow5
			// 
			xrTableRow5.Cells.AddRange(new XRTableCell[] { xrTableCell9, tCellIndOfCenA });
			xrTableRow5.Dpi = 254F;
			xrTableRow5.Name = "xrTableRow5";
			xrTableRow5.Weight = 0.08641975171221611D;
			// 
			// xrTableCell9
			// 
			xrTableCell9.BackColor = Color.Transparent;
			xrTableCell9.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell9.BorderWidth = 1F;
			xrTableCell9.CanGrow = false;
			xrTableCell9.Dpi = 254F;
			xrTableCell9.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			xrTableCell9.ForeColor = Color.Black;
			xrTableCell9.Name = "xrTableCell9";
			xrTableCell9.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			xrTableCell9.StylePriority.UseFont = false;
			xrTableCell9.StylePriority.UseTextAlignment = false;
			xrTableCell9.Text = "E) % Indirectos por administración de oficina central = (C/B)100";
			xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell9.Weight = 0.6905984169425874D;
			xrTableCell9.XlsxFormatString = "General";
			// 
			// tCellIndOfCenA
			// 
			tCellIndOfCenA.BackColor = Color.Transparent;
			tCellIndOfCenA.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tCellIndOfCenA.BorderWidth = 1F;
			tCellIndOfCenA.CanGrow = false;
			tCellIndOfCenA.Dpi = 254F;
			tCellIndOfCenA.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", resources.GetString("tCellIndOfCenA.ExpressionBindings")) });
			tCellIndOfCenA.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tCellIndOfCenA.ForeColor = Color.Black;
			tCellIndOfCenA.Name = "tCellIndOfCenA";
			tCellIndOfCenA.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tCellIndOfCenA.StylePriority.UseFont = false;
			xrSummary8.Func = SummaryFunc.Custom;
			xrSummary8.Running = SummaryRunning.Report;
			tCellIndOfCenA.Summary = xrSummary8;
			tCellIndOfCenA.Tag = resources.GetString("tCellIndOfCenA.Tag");
			tCellIndOfCenA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			tCellIndOfCenA.Weight = 0.15554972098186617D;
			tCellIndOfCenA.XlsxFormatString = "#,##0.0000\"%\"";
			// 
			// xrTableRow7
			// 
			xrTableRow7.Cells.AddRange(new XRTableCell[] { xrTableCell13, tCellIndOfObrA });
			xrTableRow7.Dpi = 254F;
			xrTableRow7.Name = "xrTableRow7";
			xrTableRow7.Weight = 0.08641975171221611D;
			// 
			// xrTableCell13
			// 
			xrTableCell13.BackColor = Color.Transparent;
			xrTableCell13.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell13.BorderWidth = 1F;
			xrTableCell13.Dpi = 254F;
			xrTableCell13.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			xrTableCell13.ForeColor = Color.Black;
			xrTableCell13.Multiline = true;
			xrTableCell13.Name = "xrTableCell13";
			xrTableCell13.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell13.StylePriority.UseBackColor = false;
			xrTableCell13.StylePriority.UseBorderDashStyle = false;
			xrTableCell13.StylePriority.UseBorderWidth = false;
			xrTableCell13.StylePriority.UseFont = false;
			xrTableCell13.StylePriority.UseForeColor = false;
			xrTableCell13.StylePriority.UsePadding = false;
			xrTableCell13.StylePriority.UseTextAlignment = false;
			xrTableCell13.Text = "F) % Indirectos por administración de oficina de campo = (D/A)100";
			xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell13.Weight = 0.6905984169425874D;
			// 
			// tCellIndOfObrA
			// 
			tCellIndOfObrA.BackColor = Color.Transparent;
			tCellIndOfObrA.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tCellIndOfObrA.BorderWidth = 1F;
			tCellIndOfObrA.Dpi = 254F;
			tCellIndOfObrA.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", resources.GetString("tCellIndOfObrA.ExpressionBindings")) });
			tCellIndOfObrA.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tCellIndOfObrA.ForeColor = Color.Black;
			tCellIndOfObrA.Multiline = true;
			tCellIndOfObrA.Name = "tCellIndOfObrA";
			tCellIndOfObrA.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			tCellIndOfObrA.StylePriority.UseBackColor = false;
			tCellIndOfObrA.StylePriority.UseBorderDashStyle = false;
			tCellIndOfObrA.StylePriority.UseBorderWidth = false;
			tCellIndOfObrA.StylePriority.UseFont = false;
			tCellIndOfObrA.StylePriority.UseForeColor = false;
			tCellIndOfObrA.StylePriority.UsePadding = false;
			tCellIndOfObrA.StylePriority.UseTextAlignment = false;
			tCellIndOfObrA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			tCellIndOfObrA.Weight = 0.15554972098186617D;
			// 
			// xrTableRow11
			// 
			xrTableRow11.Cells.AddRange(new XRTableCell[] { xrTableCell21, xrTableCell22 });
			xrTableRow11.Dpi = 254F;
			xrTableRow11.Name = "xrTableRow11";
			xrTableRow11.Weight = 0.04320987402463472D;
			// 
			// xrTableCell21
			// 
			xrTableCell21.BackColor = Color.Transparent;
			xrTableCell21.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell21.BorderWidth = 1F;
			xrTableCell21.Dpi = 254F;
			xrTableCell21.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell21.ForeColor = Color.Black;
			xrTableCell21.Multiline = true;
			xrTableCell21.Name = "xrTableCell21";
			xrTableCell21.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell21.StylePriority.UseBackColor = false;
			xrTableCell21.StylePriority.UseBorderDashStyle = false;
			xrTableCell21.StylePriority.UseBorderWidth = false;
			xrTableCell21.StylePriority.UseFont = false;
			xrTableCell21.StylePriority.UseForeColor = false;
			xrTableCell21.StylePriority.UsePadding = false;
			xrTableCell21.StylePriority.UseTextAlignment = false;
			xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell21.Weight = 0.6905984169425874D;
			// 
			// xrTableCell22
			// 
			xrTableCell22.BackColor = Color.Transparent;
			xrTableCell22.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell22.BorderWidth = 1F;
			xrTableCell22.Dpi = 254F;
			xrTableCell22.Font = new Font("Arial", 9F, FontStyle.Bold);
			xrTableCell22.ForeColor = Color.Black;
			xrTableCell22.Multiline = true;
			xrTableCell22.Name = "xrTableCell22";
			xrTableCell22.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrTableCell22.StylePriority.UseBackColor = false;
			xrTableCell22.StylePriority.UseBorderDashStyle = false;
			xrTableCell22.StylePriority.UseBorderWidth = false;
			xrTableCell22.StylePriority.UseFont = false;
			xrTableCell22.StylePriority.UseForeColor = false;
			xrTableCell22.StylePriority.UsePadding = false;
			xrTableCell22.StylePriority.UseTextAlignment = false;
			xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			xrTableCell22.Weight = 0.15554972098186617D;
			// 
			// xrTableRow6
			// 
			xrTableRow6.Cells.AddRange(new XRTableCell[] { xrTableCell11, tCellIndA });
			xrTableRow6.Dpi = 254F;
			xrTableRow6.Name = "xrTableRow6";
			xrTableRow6.Weight = 0.08641978467873662D;
			// 
			// xrTableCell11
			// 
			xrTableCell11.BackColor = Color.Transparent;
			xrTableCell11.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			xrTableCell11.BorderWidth = 1F;
			xrTableCell11.CanGrow = false;
			xrTableCell11.Dpi = 254F;
			xrTableCell11.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			xrTableCell11.ForeColor = Color.Black;
			xrTableCell11.Name = "xrTableCell11";
			xrTableCell11.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			xrTableCell11.StylePriority.UseFont = false;
			xrTableCell11.StylePriority.UseTextAlignment = false;
			xrTableCell11.Text = "% Indirectos = E + F";
			xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			xrTableCell11.Weight = 0.6905984169425874D;
			xrTableCell11.XlsxFormatString = "General";
			// 
			// tCellIndA
			// 
			tCellIndA.BackColor = Color.Transparent;
			tCellIndA.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
			tCellIndA.BorderWidth = 1F;
			tCellIndA.CanGrow = false;
			tCellIndA.Dpi = 254F;
			tCellIndA.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", resources.GetString("tCellIndA.ExpressionBindings")) });
			tCellIndA.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			tCellIndA.ForeColor = Color.Black;
			tCellIndA.Name = "tCellIndA";
			tCellIndA.Padding = new PaddingInfo(3, 3, 0, 0, 254F);
			tCellIndA.StylePriority.UseFont = false;
			xrSummary9.Func = SummaryFunc.Custom;
			xrSummary9.Running = SummaryRunning.Report;
			tCellIndA.Summary = xrSummary9;
			tCellIndA.Tag = resources.GetString("tCellIndA.Tag");
			tCellIndA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			tCellIndA.Weight = 0.15554972098186617D;
			tCellIndA.XlsxFormatString = "#,##0.0000\"%\"";
			// 
			// ReporteCalculoIndirectosSistema
			// 
			Bands.AddRange(new Band[] { Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina });
			Margins = new System.Drawing.Printing.Margins(98, 100, 64, 61);
			ReportPrintOptions.PrintOnEmptyDataSource = false;
			Version = "18.1";
			((ISupportInitialize)bindingSource).EndInit();
			((ISupportInitialize)Table5).EndInit();
			((ISupportInitialize)Table1).EndInit();
			((ISupportInitialize)this).EndInit();
		}

		#endregion Designer
	}

}
