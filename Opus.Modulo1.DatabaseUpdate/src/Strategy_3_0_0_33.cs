using System;
using System.Data;
using System.Data.SqlClient;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

using JalreRex.DataBaseUpdate;

namespace Opus.Modulo1.DatabaseUpdate
{
	/// <summary>
	/// Interface gráfica y actualizaciones para la versión 3.0.0.33 de la base de datos.
	/// </summary>
	public class Strategy_3_0_0_33 : ModuloUnoUpdateStrategy
	{
		#region Variables

		IWorkbook book;

		WorkbookView workbook;

		#endregion Variables

		#region Metodos publicos

		/// <summary>
		/// Actualiza la Base de Datos para la existencia de las fórmulas que permitirán obtener el FSR y el FSR Indirecto.
		/// </summary>
		/// <param name="version">Versión de la base de datos.</param>
		public override void Update(string version)
		{
			// The base update runs first here, so the workbook templates are read after this
			// level's schema changes have been applied.
			base.Update(version);

			//Consultar los excels existentes en la base de datos.
			DataTable docFSR = ObtenerDocFSR();

			// Loops over the three selected columns; only row 0 is read, so only the first
			// ProyectoPropuesta row is processed and an empty table throws.
			for (int i = 0; i < docFSR.Columns.Count; i++)
			{
				// A fresh view per column keeps each template in its own workbook set, so
				// Workbooks[1] in CargarExcel is always the one just opened.
				workbook = new WorkbookView();

				var rutaArchivo = docFSR.Rows[0][i].ToString();
				if (string.IsNullOrEmpty(rutaArchivo))
				{
					continue;
				}
				//Cargar el excel dentro del control Workbook y seleccionar su hoja activa.
				CargarExcel(rutaArchivo);

				// A template without an "Interfaz" sheet or the FSR comment cells is left
				// unchanged in the database.
				if (AgregarFormulasFSR())
				{
					//Preservar la plantilla actual.
					switch (i)
					{
							// The case index follows the column order of the SELECT in
							// ObtenerDocFSR; reordering that query would write a template to the
							// wrong column.
							case 0:
							//Ruta original.
							GuardarDocumento("DocFSROriginal");
							break;
						case 1:
							//Ruta detalles.
							GuardarDocumento("DocFSR");
							break;
						case 2:
							//Ruta indirectos.
							GuardarDocumento("DocFSRIndirectos");
							
							break;
						default:
							//Ruta desconocida.
							break;
					}
				}
			}
		}

		#endregion Metodos publicos

		#region Metodos privados

		/// <summary>
		/// Extrae el documento excel que se encuentra almacenado en la base de datos.
		/// </summary>
		private DataTable ObtenerDocFSR()
		{
			string query;
			SqlCommand sqlCommand;
			DataTable docFSRIndirectosDataTable;
			SqlDataAdapter sqlDataAdapter;

			query = string.Format("SELECT DocFSROriginal, DocFSR, DocFSRIndirectos FROM ProyectoPropuesta");
			sqlCommand = new SqlCommand(query, connection);
			docFSRIndirectosDataTable = new DataTable();

			sqlDataAdapter = new SqlDataAdapter(sqlCommand);

			sqlDataAdapter.Fill(docFSRIndirectosDataTable);

			return docFSRIndirectosDataTable;
		}

		/// <summary>
		/// Expects a base64 string; Update skips a null or empty column value.
		/// </summary>
		private void CargarExcel(string binary)
		{
			// Decodifica el archivo base de 64 a arreglo de bytes.
			Byte[] bytes = Convert.FromBase64String(binary);
			// Obtiene el loock.
			workbook.ActiveWorkbookSet.GetLock();
			// Abre el excel, utilizando el arreglo de bytes (La api lo maneja automáticamente).
			workbook.ActiveWorkbookSet.Workbooks.OpenFromMemory(bytes);
			// Selecciona el documento abierto.
			workbook.ActiveWorkbook = workbook.ActiveWorkbookSet.Workbooks[1];
			// Obtiene el documento activo del objeto para dejarlo disponible.
			book = workbook.ActiveWorkbook;
			// Libera el lock.
			workbook.ActiveWorkbookSet.ReleaseLock();

		}

		/// <summary>
		/// Agrega las fórmulas que permitirán obtener ya sea el FSR y su Indirecto, linkeadas de acuerdo a los factores que se obtienen
		/// dentro de la plantilla.
		/// </summary>
		/// <returns>True: si las fórmulas fueron integradas, false: en caso de que ocurra una falla.</returns>
		private bool AgregarFormulasFSR()
		{
			try
			{
				// The finally block releases this lock on every path, including the early returns.
				workbook.GetLock();

				//Se verifica que exista la hoja de Interfaz.
				if (!ExisteHoja("Interfaz"))
				{
					return false;
				}

				workbook.ActiveSheet = book.Sheets["Interfaz"];

				//Desproteger el documento.
				if (workbook.ActiveWorksheet.ProtectContents)
				{
					book.Worksheets["Interfaz"].Unprotect("<sheet-password>");
				}

				//Aumentar el contador debido a que la plantilla lo mantendrá en 20 al principio.
				int posFactorPrestSoc = 21;
				//Aumentar el contador debido a que la plantilka lo mantendrá en 36 al principio.
				int posFactorSalarioReal = 36;

				//Buscar las celdas de análisis con comentarios especiales.
				IRange comentarioFSRIndirecto = ObtenerRangoCelda("Opus.Out.manodeobra.CuotaPatronalIMSS.R|Vertical|99");
				// Each cell is found by the exact trimmed text of its comment, searched only on
				// the active sheet, which is "Interfaz" at this point.
				IRange comentarioFSR = ObtenerRangoCelda("Opus.Out.manodeobra.fsr.R|Vertical|99");
				IRange comentarioSBC = ObtenerRangoCelda("Opus.Out.manodeobra.sbc.R|Vertical|99");

				//Sin las celdas del FSR y su Indirecto no se puede continuar.
				if (comentarioFSRIndirecto == null || comentarioFSR == null)
				{
					// The SBC cell is optional; only the FSR and Indirect FSR cells are required.
					return false;
				}

				//Recorrer todas las celdas comenzando en la fila 4 hasta la 253.
				for (int i = 4; i < 254; i++)
				{
					//Revisar que la celda del fe actual exista.
					if (comentarioFSRIndirecto != null)
					{
						//Colocarse en la celda del FE (Indirectos).
						comentarioFSRIndirecto.Activate();
						//Colocar la fórmula del FSR Indirecto.
						comentarioFSRIndirecto.Formula = "=IF(G" + i + "=\"\",\"\",'Factor de prestaciones sociales'!Q" + posFactorPrestSoc + ")";
						// Indexer [1, 0] moves one row down, so each pass writes the next row. Row
						// i of column G pairs with factor row posFactorPrestSoc: i=4 uses Q21, i=5
						// uses Q22.
						comentarioFSRIndirecto = comentarioFSRIndirecto[1, 0];

					}

					//Se coloca la fórmula dentro de la celda FSR siempre y cuando exista dicha celda.
					if (comentarioFSR != null)
					{
						//Se coloca en el celda específica para poder introducir la fórmula.
						comentarioFSR.Activate();
						//Colocar la fórmula del FSR.
						comentarioFSR.Formula = "=IF(G" + i + "=\"\",\"\",'Factor de Salario Real'!H" + posFactorSalarioReal + ")";

						//Se pasa a la siguiente fila en donde debe de introducirse la siguiente fórmula.
						comentarioFSR = comentarioFSR[1, 0];
					}

					//Se coloca la fórmula dentro de la celda Salario base de cotización diaria PTU siempre y cuando exista dicha celda.
					if (comentarioSBC != null)
					{
						//Se coloca en el celda específica para poder introducir la fórmula.
						comentarioSBC.Activate();
						//Colocar la fórmula de sbc.
						comentarioSBC.Formula = "=IF(G" + i + "=\"\",\"\",'Factor de Salario Real'!D" + posFactorSalarioReal + ")";
						
						//Se pasa a la siguiente fila en donde debe de introducirse la siguiente fórmula.
						comentarioSBC = comentarioSBC[1, 0];
					}

					// Both factor rows advance with i, so 250 rows are written: Q21..Q270 and
					// H36/D36..H285/D285.
					posFactorPrestSoc += 1;
					posFactorSalarioReal += 1;
				}

				return true;

			} catch (Exception)
			{
				// Any failure makes the template count as not updated, so nothing is saved for it.
				return false;
			} finally
			{
				workbook.ReleaseLock();
			}
		}

		/// <summary>
		/// Determina si existe una hoja dentro del documento excel de acuerdo a su nombre.
		/// </summary>
		/// <param name="name">Nombre de la hoja.</param>
		/// <returns>True: si la hoja existe, false: para cualquier otro caso.</returns>
		private bool ExisteHoja(string name)
		{
			for (int i = 0; i < book.Sheets.Count; i++)
			{
				if (book.Sheets[i].Name == name)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Obtiene el rango de la celda de acuerdo a su comentario.
		/// </summary>
		/// <param name="comentario">Comentario que posee la celda.</param>
		/// <returns>Rango de la celda encontrada, caso contrario null.</returns>
		private IRange ObtenerRangoCelda(string comentario)
		{
			IRange celda = null;

			// Returns the first match in UsedRange order; a duplicate comment further on is
			// ignored.
			foreach (IRange renglon in book.ActiveWorksheet.UsedRange)
			{
				//Se debe de verificar que la celda actual posea un comentario.
				if (renglon.Comment != null && renglon.Comment.Shape.TextFrame.Characters.Text.Trim() == comentario)
				{
					celda = renglon;
					break;
				}

			}

			return celda;

		}

		/// <summary>
		/// Mantiene guardado el documento excel que debe de ser actualizado dentro de la base de datos.
		/// </summary>
		/// <param name="docProperty">Nombre de la columna que mantendrá actualizada en la base de datos.</param>
		private void GuardarDocumento(string docProperty)
		{
			workbook.GetLock();
			var excelBook = workbook.ActiveWorkbook;

			// Saves as Excel8 regardless of the format that was loaded.
			byte[] memoryArray = excelBook.SaveToMemory(FileFormat.Excel8);
			workbook.ReleaseLock();

			string base64String = Convert.ToBase64String(memoryArray);

			// No WHERE clause: every ProyectoPropuesta row gets this document. The column name is
			// concatenated, so callers pass only fixed names.
			var query = string.Format("UPDATE ProyectoPropuesta SET " + docProperty + " = @documento");
			SqlCommand command = new SqlCommand(query, connection);
			command.Parameters.AddWithValue("@documento", base64String);
			command.ExecuteNonQuery();		
		}

		#endregion Metodos privados
	}
}
