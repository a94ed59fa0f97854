/*
 * Appends a fixed notice to the Descripcion text of each row in a DataSet or DataTable, cutting
 * longer texts to 50 characters first. Tables are changed in place, and the same instances are
 * returned.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Services
{
    public class OpcionesDemoService
    {
        /// <summary>
        /// Permite modificar la descripción de los ejemplares en producción solo para OPUS
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet ModificarTextoDeDataSet(DataSet dataSet)
        {
            foreach (DataTable dataTable in dataSet.Tables)
            {
                this.ModificarTextoEnDatatable(dataTable);
            }

            return dataSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable ModificarTextoEnDatatable(DataTable dataTable)
        {
            if (dataTable.Columns.Contains("Descripcion"))
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Empty cells hold DBNull.Value rather than null, so they pass this check and
                    // convert to an empty string, and they end up holding only the notice.
                    if (dataTable.Rows[i]["Descripcion"] != null)
                    {
                        dataTable.Rows[i]["Descripcion"] = this.ModificarTexto(dataTable.Rows[i]["Descripcion"].ToString());
                    }
                }
            }

            return dataTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ModificarTexto(string descripcionOriginal)
        {
            // Example: an 80-character text keeps its first 50 characters plus the notice, and a
            // 30-character text keeps all 30. Text already modified changes again if passed back
            // in, and null input throws.
            if (descripcionOriginal.Length > 50)
            {
                descripcionOriginal = descripcionOriginal.Substring(0, 50) + " OPUS versión estudiantil, para uso no comercial.";
            }
            else
            {
                descripcionOriginal = descripcionOriginal + " OPUS versión estudiantil, para uso no comercial.";
            }

            return descripcionOriginal;
        }
    }
}
