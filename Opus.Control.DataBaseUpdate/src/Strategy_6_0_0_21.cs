/*
 * Calls the base Update, then recomputes PorcentajeParticipacion for every TareasConceptos row.
 * The value is the row's CantidadConcepto as a percentage of the concept's catalog Cantidad,
 * rounded to the Proyectos Costos decimals. All rows are read first and the UPDATE statements are
 * buffered. The reader is closed before the statements run on the shared connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_6_0_0_21 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            ActualizaPorcentajeParticipacionConceptos();
        }


        private void ActualizaPorcentajeParticipacionConceptos()
        {
            string cmdText = "SELECT  tc.TareaConceptoID, tc.ConceptoId, tc.CantidadConcepto, c.Cantidad, p.Costos " +
                                " FROM TareasConceptos tc INNER JOIN Conceptos c ON tc.ConceptoId = c.ConceptoID" +
                                " INNER JOIN Proyectos p ON 1 = 1";

            List<string> queries = new List<string>();
            var reader = ExecuteReader(cmdText);

            while (reader.Read())
            {
                int tareaConceptoId = Convert.ToInt32(reader["TareaConceptoID"]);
                int conceptoId = Convert.ToInt32(reader["ConceptoId"]);
                decimal cantidadConcepto = Convert.ToDecimal(reader["CantidadConcepto"]);
                decimal cantidadConceptoCatalogo = Convert.ToDecimal(reader["Cantidad"]);
                int costos = Convert.ToInt32(reader["Costos"]);

                // Example: 25 of a catalog quantity of 80 with Costos 2 gives 2500 / 80 = 31.25. A
                // zero catalog quantity yields 0 and avoids a DivideByZeroException.
                decimal porcentajeParticipacion = cantidadConceptoCatalogo != 0 ? Math.Round(cantidadConcepto * 100 / cantidadConceptoCatalogo, costos) : 0;

                // InvariantCulture keeps '.' as the decimal separator in the generated SQL.
                cmdText = string.Format(CultureInfo.InvariantCulture, "UPDATE TareasConceptos SET PorcentajeParticipacion = {0} where TareaConceptoID = {1}",
                                        porcentajeParticipacion, tareaConceptoId);

                queries.Add(cmdText);
            }

            // Closing the reader first frees the connection for the buffered updates.
            reader.Close();
            queries.ForEach(ExecuteNonQuery);
        }

        private SqlDataReader ExecuteReader(string cmdText)
        {
            SqlCommand command = new SqlCommand(string.Format(cmdText), connection);
            return command.ExecuteReader();
        }

        private void ExecuteNonQuery(string cmdText)
        {
            SqlCommand command = new SqlCommand(string.Format(cmdText), connection);
            command.ExecuteNonQuery();
        }
    }
}
