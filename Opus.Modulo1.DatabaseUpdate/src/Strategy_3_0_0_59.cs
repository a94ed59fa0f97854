/*
 * Replaces one cell comment in the 'Datos' sheet of the Excel workbook stored as Base64 text in
 * ProyectoPropuesta.DocPie. Update reads that column and decodes the text into a SpreadsheetGear
 * workbook held in the book and workbook fields. It swaps the comment 'ImporteManoObraGravable'
 * for 'ImporteManoObraSalarioBaseCotizacion' and writes the re-encoded workbook back. CargarExcel
 * must run before AgregarTag and GuardarDocumento, because both work through those fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_59 : JalreRex.DataBaseUpdate.BasicUpdateStrategy
    {
        private IWorkbook book;
        private WorkbookView workbook;

        public override void Update(string version)
        {
            base.Update(version);
            //Obtenemos todos los documentos DocPie
            DataTable docs = ObtenerDocFSR();

            // The query yields one column, so this loop runs once and reads only row 0. An empty
            // value ends Update without saving anything.
            for (int i = 0; i < docs.Columns.Count; i++)
            {
                // A fresh view is created for each pass, and CargarExcel opens the decoded
                // workbook into its ActiveWorkbookSet.
                workbook = new WorkbookView();
                //Evitamos los null
                if (docs.Rows[0][i] == null && String.IsNullOrEmpty(docs.Rows[0][i].ToString()))
                {
                    return;
                }

                string _binary = docs.Rows[0][i].ToString();

                if (String.IsNullOrEmpty(_binary))
                {
                    return;
                }

                //Cargamos el Excel
                CargarExcel(_binary);

                //Agregamos el tag en la hoja Datos
                AgregarTag();

                //Guardamos en base de datos
                GuardarDocumento("DocPie");
            }
        }


        /// <summary>
        /// Reads DocPie for every ProyectoPropuesta row, although Update uses only the first row.
        /// </summary>
        private DataTable ObtenerDocFSR()
        {
            SqlCommand cmd = new SqlCommand("SELECT DocPie FROM ProyectoPropuesta", connection);
            DataTable table = new DataTable();

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(table);

            return table;
        }

        /// <summary>
        /// Decodes the Base64 text, opens the bytes as a workbook and stores the set's workbook at
        /// index 1 in book. The set lock is held only while opening.
        /// </summary>
        private void CargarExcel(string binary)
        {
            //primero desconvertimos a binario
            byte[] b = Convert.FromBase64String(binary);

            workbook.ActiveWorkbookSet.GetLock();
            workbook.ActiveWorkbookSet.Workbooks.OpenFromMemory(b);
            workbook.ActiveWorkbook = workbook.ActiveWorkbookSet.Workbooks[1];
            book = workbook.ActiveWorkbook;
            workbook.ActiveWorkbookSet.ReleaseLock();
        }

        /// <summary>
        /// Changes nothing when the sheet or the tagged cell is missing or when any exception
        /// occurs, since the catch returns quietly. The finally block still runs after each early
        /// return: it restores protection only if protection was removed here, and it always
        /// releases the view lock.
        /// </summary>
        private void AgregarTag()
        {
            bool protegida = false;
            try
            {
                workbook.GetLock();
                //Verificamos si existe la hoja a cargar
                if (!ExisteHoja("Datos"))
                {
                    return;
                }

                //Seleccionamos la hoja a trabajar
                workbook.ActiveSheet = book.Sheets["Datos"];

                //Verificamos si la hoja esta protegida, la desproteguemos
                if (workbook.ActiveWorksheet.ProtectContents)
                {
                    // Setting protegida records that protection was removed in this call, so the
                    // finally block puts it back with the same password.
                    book.Worksheets["Datos"].Unprotect("<sheet-password>");
                    protegida = true;
                }

                IRange r = ObtenerRangoCelda("ImporteManoObraGravable");

                if (r == null)
                {
                    return;
                }

                //Aunque no tiene comentario lo limpiamos por si acaso
                r.ClearComments();

                //Agregamos el nuevo comentario
                r.AddComment("ImporteManoObraSalarioBaseCotizacion");
            }
            catch (System.Exception) { return; }
            finally
            {
                if (protegida)
                {
                    book.Worksheets["Datos"].Protect("<sheet-password>");
                }
                workbook.ReleaseLock();
            }
        }

        /// <summary>
        /// Does a linear, exact and case-sensitive name match over all sheets in book.
        /// </summary>
        private bool ExisteHoja(string name)
        {
            bool existe = false;

            for (int i = 0; i < book.Sheets.Count; i++)
            {
                if (book.Sheets[i].Name == name)
                {
                    existe = true;
                    break;
                }
            }
            return existe;
        }

        /// <summary>
        /// Returns the first cell in the active sheet's used range whose trimmed comment text
        /// equals comentario, or null when none does. AgregarTag makes 'Datos' the active sheet
        /// before calling this.
        /// </summary>
        private IRange ObtenerRangoCelda(string comentario)
        {
            IRange r = null;

            foreach (SpreadsheetGear.IRange range in book.ActiveWorksheet.UsedRange)
            {
                if (range.Comment != null)
                {
                    if (range.Comment.Shape.TextFrame.Characters.Text.Trim() == comentario)
                    {
                        r = range;
                        break;
                    }
                }
            }

            return r;
        }

        /// <summary>
        /// Saves the active workbook in Excel 97-2003 format and Base64-encodes it. The UPDATE has
        /// no WHERE clause, so every ProyectoPropuesta row gets the same value. The column name is
        /// joined into the SQL text, while the data goes in as a parameter.
        /// </summary>
        private void GuardarDocumento(string docProperty)
        {
            workbook.GetLock();
            Byte[] binary1 = workbook.ActiveWorkbook.SaveToMemory(FileFormat.Excel8);
            workbook.ReleaseLock();

            //Pasamos el binario a string
            string salida = Convert.ToBase64String(binary1);

            //Guardamos el string en la tabla proyectopropuesta
            SqlCommand querySave = new SqlCommand(String.Format(@"UPDATE ProyectoPropuesta SET " + docProperty + " = @salida"), connection);
            querySave.Parameters.AddWithValue("@salida", salida);
            querySave.ExecuteNonQuery();
        }
    }
}
