/*
 * Builds the surcharge row of a report by copying the tagged controls of a source band into a new
 * row of the destination band's container table. The description cell and up to three total cells
 * are bound to Sobrecosto fields. The cells between the description and the first total are then
 * removed. A nested table inside the description cell shows name, expression, percentages and
 * evaluated expressions as the options request. Generated cells are found by their "s_"-prefixed
 * names, and each table's BeginInit is paired with AdjustSize and EndInit in finally blocks.
 */
using DevExpress.XtraReports.UI;
using Opus.BusinessDomain.Propuesta;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Planet.AdministradorReportes.Opciones;

namespace Opus.Planet.AdministradorReportes.Services
{
	public class ServicioReportesSistemaConSobrecostos<TObject> where TObject : ReportTelrovikBase
	{
		#region Vars

		private ReportTelrovikBase reporte;
		/// <summary>
		/// Template band whose tagged controls are read; bandDestino is the band whose container
		/// table receives the new row.
		/// </summary>
		private Band bandOrigen;
		private Band bandDestino;
		private ServicioManejoDeTags<ReportTelrovikBase> serviceManejoDeTags;
		/// <summary>
		/// Supplies the decimal count used to format the percentage cells.
		/// </summary>
		private CalculosDecimalesInfo decInfo;

		#endregion

		#region Ctors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServicioReportesSistemaConSobrecostos(TObject reporteBase, Band bandaOrigen, Band bandaDestino, CalculosDecimalesInfo decimales)
		{
			reporte = reporteBase;
			bandOrigen = bandaOrigen;
			bandDestino = bandaDestino;
			serviceManejoDeTags = new ServicioManejoDeTags<ReportTelrovikBase>(reporte);
			decInfo = decimales;
		}

		#endregion

		#region Props

		/// <summary>
		/// The report's base translation service must be a ServicioTraduccionVistaAReporte, or the
		/// cast throws InvalidCastException. It serves as the factory for every new data cell.
		/// </summary>
		private ServicioTraduccionVistaAReporte ServicioTraduccion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (ServicioTraduccionVistaAReporte)reporte.ServicioTraduccionBaseAReporte; }
		}

		#endregion

		#region Métodos

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ProcesarSobreCostos(OpcionesReporteTipoFicha opciones, string fieldNameDescripcion, string fieldNameTotal, string fieldNameTotalMN, string fieldNameTotalME)
		{
			// This BeginInit is matched by AdjustSize and EndInit in the finally block, which also
			// runs on the early return below.
			var table = serviceManejoDeTags.ObtenerContenedor(bandDestino);
			table.BeginInit();

			var tbRow = new XRTableRow();
			table.Rows.Add(tbRow);
			tbRow.Name = "tbRow" + bandDestino.Name;

            var prefijo = "s_";
			XRTableCell descripcion = null;
			try
			{
				// Called once per tagged control of the source band; the segment after the last
				// dot of its data member picks the cell. For example, "X.Total" with
				// fieldNameTotal "Total" yields a cell named "s_Total" bound to
				// Sobrecosto.ResultadoMo. Unmatched controls get a cell with empty text and a null
				// name, so column positions still line up.
				reporte.ProcesaTagsEspeciales(bandOrigen, (control, binding) =>
				{
					var index = binding.DataMember.LastIndexOf('.');
					var dataName = binding.DataMember.Substring(index + 1);
					if (dataName == fieldNameDescripcion)
					{
						descripcion = serviceManejoDeTags.CreaTableCellEnRow(control, "[Sobrecosto.Descripcion]", tbRow, prefijo + fieldNameDescripcion, false, true);
						return;
					}
					if (dataName == fieldNameTotal)
					{
						serviceManejoDeTags.CreaTableCellEnRow(control, "Sobrecosto.ResultadoMo", tbRow, prefijo + fieldNameTotal, false, true, binding);
						return;
					}
					if (dataName == fieldNameTotalMN)
					{
						serviceManejoDeTags.CreaTableCellEnRow(control, "Sobrecosto.ResultadoMn", tbRow, prefijo + fieldNameTotalMN, false, true, binding);
						return;
					}
					if (dataName == fieldNameTotalME)
					{
						serviceManejoDeTags.CreaTableCellEnRow(control, "Sobrecosto.ResultadoMe", tbRow, prefijo + fieldNameTotalME, false, true, binding);
						return;
					}
					serviceManejoDeTags.CreaTableCellEnRow(control, "", tbRow, null);

				});

				// Maps generated total-cell names to their cells; an empty result means none of
				// the three total fields were in the source band.
				var controlesTotal = ObtenerControlPorNombre(tbRow, new List<string>() { prefijo + fieldNameTotal, prefijo + fieldNameTotalMN, prefijo + fieldNameTotalME });

				// Without a matched description, the first cell that is not a total takes the
				// description name. When there are no totals at all, the first cell does.
				if (descripcion == null)
				{
					if (controlesTotal.Values.Count > 0)
					{
						foreach (var control in table.AllControls<XRTableCell>())
						{
							if (!controlesTotal.ContainsValue(control))
							{
								control.Name = prefijo + fieldNameDescripcion;
								descripcion = control;
								break;
							}
						}
					}
					else
					{
						var control = table.AllControls<XRTableCell>().FirstOrDefault();
						control.Name = prefijo + fieldNameDescripcion;
						descripcion = control;
					}
				}

				// With every display option off, the row stays as copied; only the finally block
				// still runs.
				if (!opciones.MostrarNombreSobrecostos && !opciones.MostrarFormulaSobrecostos && !opciones.MostrarEvaluacionFormulaSobrecostos && !opciones.MostrarPorcentajesSobrecostos)
				{
					return;
				}

				var banderaEliminaDesde = false;
				// ToList snapshots the cells because cells are deleted inside the loop. Cells
				// after the description are deleted until the first total is reached, and the
				// description then spans up to that total's Left. For example, a description at
				// Left 0 and a total at Left 300 give a width of 300. With no totals, every cell
				// after the description is deleted.
				foreach (var control in table.AllControls<XRTableCell>().ToList())
				{
					if (control.Name == descripcion.Name)
					{
						banderaEliminaDesde = true;
					}
					else if (banderaEliminaDesde)
					{
						if (controlesTotal.Values.Count > 0)
						{
							if (!controlesTotal.Keys.Contains(control.Name))
							{
								tbRow.DeleteCell(control);
							}
							else
							{
								descripcion.Width = control.Left - descripcion.Left;
								break;
							}
						}
						else
						{
							tbRow.DeleteCell(control);
						}
					}
				}

				// The nested table is attached to the description cell inside that method's
				// finally block.
				ObtenerTablaConPropiedadesConfigurables(descripcion, opciones, controlesTotal);

				// AllControls walks the nested tables, rows and cells, so each of them takes the
				// description cell's font.
				foreach (var control in descripcion.AllControls<XRControl>())
				{
					control.Font = descripcion.Font;
				}
			}

			catch (Exception)
			{
				throw;
			}
			finally
			{
				table.AdjustSize();
				table.EndInit();
			}
		}

		/// <summary>
		/// Builds a one-row table: Nombre if requested, Descripcion always, then Expresion if
		/// requested. A percentage cell holds a nested single-row table with one cell per total, so
		/// percentages sit side by side. An evaluation cell holds a nested table with one row per
		/// total, so evaluations stack.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private XRTable ObtenerTablaConPropiedadesConfigurables(XRTableCell cellPadre, OpcionesReporteTipoFicha opciones,
			Dictionary<string, XRControl> controlesTotal)
		{
			var reportTable = new XRTable();
			reportTable.BeginInit();
			var tablaPorcentaje = new XRTable();
			tablaPorcentaje.BeginInit();
			var tablaEvaluacion = new XRTable();
			tablaEvaluacion.BeginInit();
			XRTableCell cellPorcentaje = null;
			XRTableCell cellEvaluacion = null;
			try
			{
				var reportTableRow = new XRTableRow();
				reportTable.Rows.Add(reportTableRow);
				if (opciones.MostrarNombreSobrecostos)
				{
					CreaCeldaEnRow(reportTableRow, "[Sobrecosto.Nombre]", false);
				}
				CreaCeldaEnRow(reportTableRow, "[Sobrecosto.Descripcion]", false);

				if (opciones.MostrarFormulaSobrecostos)
				{
					CreaCeldaEnRow(reportTableRow, "[Sobrecosto.Expresion]", false);
				}

				if (opciones.MostrarPorcentajesSobrecostos)
				{
					// Format suffix built from the configured decimals; for example, Porcentajes 2
					// gives "[calculatedFieldPorcentajeMN!n2]".
					var formatDecimal = "!n" + decInfo.Porcentajes;
					cellPorcentaje = CreaCeldaEnRow(reportTableRow, "", true);
					cellPorcentaje.Controls.Add(tablaPorcentaje);
					var tableRowPorcentaje = new XRTableRow();
					tablaPorcentaje.Rows.Add(tableRowPorcentaje);
					foreach (var keyValuePair in controlesTotal)
					{
						// Currency is chosen from the lowercased cell name, and "mn" is tested
						// before "me". "mn" or totalmonedanacional selects the MN field, "me" or
						// totalmonedaextranjera the ME field, and anything else the plain field.
						if ((keyValuePair.Key.ToLower().Contains("mn") || keyValuePair.Key.ToLower().Contains("totalmonedanacional")))
						{
							CreaCeldaEnRow(tableRowPorcentaje, "[calculatedFieldPorcentajeMN" + formatDecimal + "]", false);
						}
						else if (keyValuePair.Key.ToLower().Contains("me") || keyValuePair.Key.ToLower().Contains("totalmonedaextranjera"))
						{
							CreaCeldaEnRow(tableRowPorcentaje, "[calculatedFieldPorcentajeME" + formatDecimal + "]", false);
						}
						else
						{
							CreaCeldaEnRow(tableRowPorcentaje, "[calculatedFieldPorcentaje" + formatDecimal + "]", false);
						}
					}
				}
				if (opciones.MostrarEvaluacionFormulaSobrecostos)
				{
					cellEvaluacion = CreaCeldaEnRow(reportTableRow, "", true);
					cellEvaluacion.Controls.Add(tablaEvaluacion);
					foreach (var keyValuePair in controlesTotal)
					{
						var tableRowEvaluacion = new XRTableRow();
						tablaEvaluacion.Rows.Add(tableRowEvaluacion);
						
						if ((keyValuePair.Key.ToLower().Contains("mn") || keyValuePair.Key.ToLower().Contains("totalmonedanacional")))
						{
							CreaCeldaEnRow(tableRowEvaluacion, "[Sobrecosto.ExpresionEvaluadaMn]", false);
						}
						else if (keyValuePair.Key.ToLower().Contains("me") || keyValuePair.Key.ToLower().Contains("totalmonedaextranjera"))
						{
							CreaCeldaEnRow(tableRowEvaluacion, "[Sobrecosto.ExpresionEvaluadaMe]", false);
						}
						else
						{
							CreaCeldaEnRow(tableRowEvaluacion, "[Sobrecosto.ExpresionEvaluadaMo]", false);
						}
					}
				}
				return reportTable;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Runs even after the return: the outer table is sized, attached to the parent
				// cell and stretched to its width. Each nested table takes its host cell's width
				// only when that host cell was created.
				reportTable.AdjustSize();
				cellPadre.Controls.Add(reportTable);
				reportTable.Width = cellPadre.Width;
				reportTable.EndInit();
				tablaPorcentaje.AdjustSize();
				if (cellPorcentaje != null)
				{
					tablaPorcentaje.Width = cellPorcentaje.Width;
				}
				tablaPorcentaje.EndInit();
				tablaEvaluacion.AdjustSize();
				if (cellEvaluacion != null)
				{
					tablaEvaluacion.Width = cellEvaluacion.Width;
				}
				tablaEvaluacion.EndInit();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private XRTableCell CreaCeldaEnRow(XRTableRow row, string etiqueta, bool esValor)
		{
			// Text is a bracketed field expression or empty. esValor centres the cell, as for the
			// host cells of the nested tables.
			var cell = ServicioTraduccion.CreaCeldaDeDatos();
			cell.Text = etiqueta;
			row.Controls.Add(cell);
			if (esValor)
			{
				cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			}
			return cell;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, XRControl> ObtenerControlPorNombre(XRTableRow row, List<string> dataNames)
		{
			// Only cells whose Name appears in dataNames are added, keyed by that name, in the
			// row's cell order.
			var dictionary = new Dictionary<string, XRControl>();
			foreach (XRTableCell cell in row.Cells)
			{
				if (dataNames.Contains(cell.Name))
				{
					dictionary.Add(cell.Name, cell);
				}
			}
			return dictionary;
		}
		#endregion //Métodos
	}
}
