/*
 * Rewrites each Excel workbook stored in CategoriaFasar with its sheet protection removed. Update
 * loads all rows once through ObtenerDocFSR. It then calls SetProteccionExcel twice per row, once
 * for each of two fixed passwords. Each call opens the row's original bytes, unprotects the
 * protected sheets, saves the book as Excel8 and writes it back to the same row. Every command
 * runs on the inherited connection after base.Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_8_0_0_14 : ModuloUnoUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);

            DataTable docs = ObtenerDocFSR();

            for (int i = 0; i < docs.Rows.Count; i++)
            {
                // Column 0 is CategoriaFasarId and column 1 is LibroFasar, following the select
                // order in ObtenerDocFSR; a null id makes this cast throw.
                int catId = (int)docs.Rows[i][0];

                var bytes = docs.Rows[i][1] as byte[];

                SetProteccionExcel(catId, bytes, "PASSWORD_PLACEHOLDER_1");

                SetProteccionExcel(catId, bytes, "PASSWORD_PLACEHOLDER_2");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable ObtenerDocFSR()
        {
            string commandText = "SELECT CategoriaFasarId, LibroFasar FROM CategoriaFasar";
            SqlCommand command = new SqlCommand(commandText, this.connection);
            DataTable record = new DataTable();
            var da = new SqlDataAdapter(command);
            da.Fill(record);
            return record;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetProteccionExcel(int Id, byte[] archivoEnBinario, string pass)
        {
            WorkbookView view = new WorkbookView();
            byte[] results = null;

            try
            {
                // The lock is taken before the book is opened and released in finally, so it is
                // freed even when opening, saving or the update fails.
                view.ActiveWorkbookSet.GetLock();

                view.ActiveWorkbookSet.Workbooks.OpenFromMemory(archivoEnBinario);

                // The Workbooks collection is indexed from 1 here, so this selects the book just
                // opened from memory.
                view.ActiveWorkbook = view.ActiveWorkbookSet.Workbooks[1];

                foreach (IWorksheet sheet in view.ActiveWorkbook.Worksheets)
                {
                    if (sheet.ProtectContents)
                    {
                        // Only sheets flagged as protected get Unprotect with this call's
                        // password; other sheets are saved untouched.
                        sheet.Unprotect(pass);
                    }
                }

                results = view.ActiveWorkbook.SaveToMemory(FileFormat.Excel8);

                view.ActiveWorkbook.Close();

                var sqlCommand = "UPDATE CategoriaFasar SET LibroFasar = @binary WHERE CategoriaFasarId = @id";

                SqlCommand command = new SqlCommand(sqlCommand, this.connection)
                {
                    Parameters = { { "@binary", SqlDbType.VarBinary } }
                };

                // The parameter is declared as VarBinary and then given the saved bytes, so its
                // SQL type is fixed rather than inferred.
                command.Parameters["@binary"].Value = results;
                command.Parameters.AddWithValue("@id", Id);
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                view.ActiveWorkbookSet.ReleaseLock();
            }
        }
    }
}
