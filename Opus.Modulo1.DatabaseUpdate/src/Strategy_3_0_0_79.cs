using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Se mueve a través del arreglo docsFSR y se va depositando en el excel.
    /// Al finalizar, va guardando los cambios con respecto a su documento.
    /// Guarda en DB con UPDATE.
    /// </summary>
    public class Strategy_3_0_0_79 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// Workbook loaded from the current column; LimpiarTagsFSR and ExisteHoja read it, so
        /// CargarExcel must run first.
        /// </summary>
        private IWorkbook book;
        private WorkbookView workbook;

        /// <summary>
        /// Set only when a cell tagged "PSN" parses as a decimal; otherwise it keeps the value from
        /// an earlier column or stays zero.
        /// </summary>
        private decimal PSN;

        public Strategy_3_0_0_79()
        {
            // Comment tags to remove from the "Configuración" sheet. A cell is cleared only when
            // its trimmed comment text equals one of these names exactly.
            deleteList = new List<string>
            {
                "DescansoSemanal",
                "Vacaciones",
                "DescansoObligatorio",
                "DiasPerdidos",
                "DiasPorCostumbre",
                "DiasPorPermiso",
                "DiasPorCondicionesSindicales",
                "DiasCalendario",
                "DiasAguinaldo",
                "DiasPrimaVacacional",
                "DiasPrimaDominical",
                "PrimaVacacional",
                "PrimaDominical",
                "HorasPorJornada",
                "TurnoDeTrabajo",
                "HorasExtrasPorJornada",
                "HorasExtraCalculadas",
                "HorasExtrasDobles",
                "HorasExtrasTriple",
                "FactorHorasExtrasSalarioNominal",
                "TipoDePrestaciones",
                "PrestacionesEnEspecie",
                "PrestacionesEnDinero",
                "InvalidezVida",
                "CesantiaEnEdadAvanzada",
                "RiesgosDeTrabajo",
                "Guarderias",
                "SAR",
                "Infonavit",
                "CuotaFija",
                "ExcedenteTresSalariosMinimos",
                "LimiteSuperiorCotizacion",
                "LimiteInferiorCotizacion",
                "SalarioMinimo",
                "DecimalesParaFSR",
                "PresentacionDeCalculoFSR"
            };
        }

        private List<string> deleteList;

        public override void Update(string version)
        {
            base.Update(version);

            // Only row 0 is read. Column 0 is DocFSR and column 1 is DocFSRIndirectos, and the
            // switch below depends on that order.
            DataTable docsFSR = this.ObtenerDocFSR();

            for (int c = 0; c < docsFSR.Columns.Count; c++)
            {
                // A new view for each document, so a workbook opened for one column is not picked
                // up as the active workbook of the next.
                workbook = new WorkbookView();
                string docToString = docsFSR.Rows[0][c].ToString();
                if (string.IsNullOrEmpty(docToString))
                {
                    continue;
                }
                this.CargarExcel(docToString);

                // Nothing is written back when the sheet is missing or cleaning throws, so the
                // stored document and percentage stay as they were.
                if(LimpiarTagsFSR())
                {
                    switch (c)
                    {
                        case 0:
                            GuardarDocumento("DocFSR");
                            // Runs after the DocFSR save and only for column 0, so PSN comes from
                            // that document's tags.
                            UpdatePorcentajeSobreNomina(PSN);
                            break;
                        case 1:
                            GuardarDocumento("DocFSRIndirectos");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene los documentos de la base de datos luego hace un llenado a la DataTable.
        /// </summary>
        /// <returns></returns>
        private DataTable ObtenerDocFSR()
        {
            // This query has no WHERE clause, and the UPDATE statements below have none either, so
            // they overwrite every ProyectoPropuesta row.
            SqlCommand sqlCommand = new SqlCommand("SELECT DocFSR, DocFSRIndirectos FROM ProyectoPropuesta", connection);
            DataTable result = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand);
            adapter.Fill(result);

            return result;
        }

        /// <summary>
        /// Obiene el documento, l guarda en una variable temporal y lo depositará en el excel.
        /// Luego, lo envía al Excel para depositar el documento y actualizar el nuevo campo.
        /// Finalmente, libera el bloqueo que se utilizó anteriomente.
        /// </summary>
        /// <param name="binary"></param>
        private void CargarExcel(string binary)
        {
            // The column holds base64 text. A value that is not valid base64 makes
            // FromBase64String throw here.
            byte[] image = System.Convert.FromBase64String(binary);
            workbook.ActiveWorkbookSet.GetLock();
            workbook.ActiveWorkbookSet.Workbooks.OpenFromMemory(image);
            // SpreadsheetGear's Workbooks collection is indexed from 1, so this selects the
            // workbook just opened.
            workbook.ActiveWorkbook = workbook.ActiveWorkbookSet.Workbooks[1];
            this.book = workbook.ActiveWorkbook;

            workbook.ActiveWorkbookSet.ReleaseLock();
        }

        /// <summary>
        /// Comprueba si existe hoja "Configuración" y la hace la "ActiveSheet". Posterior a ello,
        /// la recorre y va comprobando las celdas que tengan algún comentario. Así, toma el valor
        /// marcado como "PSN" y quita los comentarios que están en la lista. Retorna si se pudo limpiar.
        /// </summary>
        /// <returns></returns>
        private bool LimpiarTagsFSR()
        {
            try
            {
                // The lock is released in the finally block, so the early return and the catch
                // release it too.
                workbook.GetLock();
                if (!this.ExisteHoja("Configuración"))
                {
                    return false;
                }
                workbook.ActiveSheet = book.Sheets["Configuración"];
                foreach (IRange item in book.ActiveWorksheet.UsedRange)
                {
                    if (item.Comment != null)
                    {
                        if(item.Comment.Shape.TextFrame.Characters.Text.Trim() == "PSN")
                        {
                            if(item.Value != null)
                            {
                                // A value that fails to parse sets PSN to 0, because TryParse
                                // writes 0 on failure.
                                decimal.TryParse(System.Convert.ToString(item.Value),out PSN);
                            }
                        }
                        // Checked separately from "PSN", so the PSN tag itself stays unless it is
                        // added to deleteList.
                        if (deleteList.Contains(item.Comment.Shape.TextFrame.Characters.Text.Trim()))
                        {
                            item.ClearComments();
                        }
                    }
                }

                return true;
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
            // Sheets is indexed from 0 here. The match is exact and case-sensitive, so
            // "Configuracion" without the accent is not found.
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
        /// Se toma el documento modificado y se salva en la base de datos.
        /// </summary>
        /// <param name="docProperty"></param>
        private void GuardarDocumento(string docProperty)
        {
            workbook.GetLock();
            // Always saved as OpenXML (.xlsx), whatever format the document was loaded from.
            var fileData = workbook.ActiveWorkbook.SaveToMemory(SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            workbook.ReleaseLock();

            string toBase64 = System.Convert.ToBase64String(fileData);

            SqlCommand sqlCommand;
            // docProperty is joined into the SQL as a column name, so only the fixed names passed
            // in by Update may be given.
            sqlCommand = new SqlCommand("UPDATE ProyectoPropuesta SET " + docProperty + " = @documento", connection);
            sqlCommand.Parameters.AddWithValue("@documento", toBase64);
            sqlCommand.ExecuteNonQuery();
        }

        private void UpdatePorcentajeSobreNomina(decimal valor)
        {
            SqlCommand sqlCommand;
            sqlCommand = new SqlCommand("UPDATE ProyectoPropuesta SET PorcentajeSobreNomina = @valor", connection);
            sqlCommand.Parameters.AddWithValue("@valor", valor);
            sqlCommand.ExecuteNonQuery();
        }
    }
}
