/*
 * Rewrites stored column header captions for a fixed set of screen descriptors after the base
 * update runs. The constructor fills the descriptor-to-column map and the parameterized UPDATE
 * text. ActualizarTablaControlPresentation then runs that UPDATE once per map entry on the
 * inherited connection. Any exception ends the loop and is reported in a message box, so it does
 * not reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_7_0_0_11 : BasicUpdateStrategy
    {
        /// <summary>
        /// Maps a ControlPresentation DescriptorName (the key) to a ColumnPresentation Name (the
        /// value). Keys are unique, but several keys share the same column name.
        /// </summary>
        private IDictionary<string, string> prs;
        private string updateQuery;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            ActualizarTablaControlPresentation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ActualizarTablaControlPresentation()
        {
            try
            {               
                // Each entry gets its own command with three parameters. For example,
                // vistaComponenteTarea with columnImporteContratado gets the caption Importe
                // Contratado, while vistaRecursosDrillDown with columnTotal gets Total.
                foreach (KeyValuePair<string, string> item in prs)
                {
                    SqlCommand queryCmd = new SqlCommand(updateQuery, connection);
                    
                    string textoColumna = "Total";

                    if (item.Value == "columnImporteContratado")
                    {
                        textoColumna = "Importe Contratado";
                    }

                    queryCmd.Parameters.AddWithValue("@caption", textoColumna);
                    queryCmd.Parameters.AddWithValue("@descriptorName", item.Key);
                    queryCmd.Parameters.AddWithValue("@name", item.Value);
                    queryCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Updates that ran before the failure are not reverted here, and the remaining
                // entries are skipped.
                XtraMessageBox.Show("No se pudo actualizar el caption de la columna de presentación del proyecto. \nError en: " + ex.Message, Application.ProductName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Strategy_7_0_0_11()
        {
            prs = new Dictionary<string, string>
            {
                { "vistaComponenteTarea", "columnImporteContratado" },
                { "vistaTareasRecursosDrillDown", "columnTotal" },
                { "vistaRecursoMaterialesDrillDown", "columnTotal" },
                { "vistaRecursoManoDeObraDrillDown", "columnTotal" },
                { "vistaRecursoEquiposDrillDown", "columnTotal" },
                { "vistaRecursoMatricesDrillDown", "columnTotal" },
                { "vistaRecursoFletesDrillDown", "columnTotal" },
                { "vistaRecursoSubcontratosDrillDown", "columnTotal"},
                { "vistaRecursosDrillDown", "columnTotal"}
            };

            // The subquery matches every ControlPresentation with the given descriptor, so the
            // column's caption changes in all of them.
            updateQuery = "UPDATE ColumnPresentation SET HeaderCaption = @caption WHERE ControlPresentationId  IN (SELECT DISTINCT ControlPresentationId FROM ControlPresentation WHERE DescriptorName  = @descriptorName ) AND Name = @name " ;
        }
    }
}
