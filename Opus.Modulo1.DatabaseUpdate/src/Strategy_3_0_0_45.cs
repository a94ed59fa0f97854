/*
 * Takes the two Base64-encoded workbooks DocFSR and DocFSRIndirectos from ProyectoPropuesta and
 * loads each one into SpreadsheetGear. If the "Categoria" sheet exists and is protected, it
 * removes that protection, then saves the workbook back in Excel8 format as Base64. A column that
 * is empty or NULL, has no such sheet, has an unprotected sheet, or fails while unprotecting is
 * left as stored. The workbook and book fields hold the document for the current column, so
 * CargarExcel has to run before QuitarProteccionCategoria and GuardarDocumento.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Opus.BusinessComponents;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Clase encargada de desproteger la categoria del arcivo MO.xlt que son las celdas editables 
    /// para que tengan el mismo estado siempre al recibir esa plantilla
    /// </summary>
    public class Strategy_3_0_0_45 : ModuloUnoUpdateStrategy
    {
        WorkbookView workbook;
        IWorkbook book;
        public override void Update(string version)
        {
            base.Update(version);
            DataTable sqlData = ObtenerDocFSR();
            // Column index 0 is DocFSR and 1 is DocFSRIndirectos, following the SELECT order, and
            // only the first row's values are read.
            for (int i = 0; i < sqlData.Columns.Count; i++)
            {
                // A new WorkbookView for each column keeps the two documents in separate workbook
                // sets.
                workbook = new WorkbookView();
                string docToBinary = sqlData.Rows[0][i].ToString();
                // A NULL column converts to an empty string here and is skipped.
                if (string.IsNullOrEmpty(docToBinary))
                {
                    continue;
                }
                CargarExcel(docToBinary);
                if (QuitarProteccionCategoria())
                {
                    switch (i)
                    {
                        case 0:
                            GuardarDocumento("DocFSR");
                            break;
                        case 1:
                            GuardarDocumento("DocFSRIndirectos");
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private DataTable ObtenerDocFSR()
        {
            SqlCommand sqlCommand = new SqlCommand(@"SELECT DocFSR, DocFSRIndirectos FROM ProyectoPropuesta", connection);
            DataTable sqlData = new DataTable();
            SqlDataAdapter sqlDA = new SqlDataAdapter(sqlCommand);
            sqlDA.Fill(sqlData);

            return sqlData;
        }
        private void CargarExcel(string binary)
        {
            byte[] docBinary = Convert.FromBase64String(binary);
            // The workbook set is locked while the document is opened and the active workbook is
            // assigned, and released afterwards.
            workbook.ActiveWorkbookSet.GetLock();
            workbook.ActiveWorkbookSet.Workbooks.OpenFromMemory(docBinary);
            workbook.ActiveWorkbook = workbook.ActiveWorkbookSet.Workbooks[1];
            book = workbook.ActiveWorkbook;
            workbook.ActiveWorkbookSet.ReleaseLock();
        }

        /// <summary>
        /// Returns true only when the sheet existed and was protected, so a document is rewritten
        /// only if it changed. Any exception returns false, and the finally block releases the lock
        /// on every exit, the early returns included.
        /// </summary>
        private bool QuitarProteccionCategoria()
        {
            try
            {
                workbook.GetLock();
                if (!ExisteHoja("Categoria"))
                {
                    return false;
                }
                workbook.ActiveSheet = book.Sheets["Categoria"];
                if (workbook.ActiveWorksheet.ProtectContents)
                {
                    // Contraseña estandar para MO.xltx
                    book.Worksheets["Categoria"].Unprotect("<SHEET_PASSWORD>");
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                workbook.ReleaseLock();
            }
        }

        private bool ExisteHoja(string name)
        {
            for (int i = 0; i < book.Sheets.Count; i++)
            {
                // Names are compared exactly, including case.
                if (book.Sheets[i].Name == name)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// The Excel8 bytes are Base64-encoded and written to the given column on every
        /// ProyectoPropuesta row.
        /// </summary>
        private void GuardarDocumento(string docProperty)
        {
            workbook.GetLock();
            byte[] docbyte = workbook.ActiveWorkbook.SaveToMemory(FileFormat.Excel8);

            workbook.ReleaseLock();
            string docstring = Convert.ToBase64String(docbyte);
            var docFSR = new SqlCommand(string.Format("UPDATE ProyectoPropuesta SET " + docProperty + " = " + "'" + docstring + "'"), connection);
            docFSR.ExecuteNonQuery();
        }
    }
}
