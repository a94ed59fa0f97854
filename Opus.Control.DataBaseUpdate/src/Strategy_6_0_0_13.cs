/*
 * Calls the base Update, then recomputes ImpuestoMonto, first for ComponenteAnticipo and then for
 * EstimacionPorPagar. Each pass reads all source rows through a join, computes the tax in memory,
 * and collects UPDATE statements. It closes the reader before running them, because the shared
 * connection cannot run another command while a reader is open on it. The join to Proyectos on 1 =
 * 1 gives every row the project's Costos value, which sets the number of decimals used for
 * rounding.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_6_0_0_13 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            ActualizaImpuestoMontoComponenteAnticipo();
            ActualizaImpuestoMontoEstimacion();
        }

        /// <summary>
        /// Actualizar estimaciones
        /// </summary>
        private void ActualizaImpuestoMontoEstimacion()
        {
            // Each row joins a payable estimate to its payable entity, for Monto, and to its
            // contract, for the tax percentage.
            string cmdText = "Select e.Id, ep.Monto, e.ImporteAmortizacionAnticipos, " +
                         "e.MontoFondoGarantia, e.DescuentoMonto, c.impuestoporcentaje, p.costos from estimacionporpagar e " +
                         "inner join entidadpagable ep on ep.entidadpagableid = e.id " +
                         "inner join contrato c on c.contratoid = e.contratoid " +
                         "inner join proyectos p on 1 = 1";

            List<string> queries = new List<string>();
            var reader = ExecuteReader(cmdText);

            while (reader.Read())
            {
                int estimacionPorPagarId = Convert.ToInt32(reader["Id"]);
                decimal monto = Convert.ToDecimal(reader["Monto"]);
                decimal importeAmortizacionAnticipos = Convert.ToDecimal(reader["ImporteAmortizacionAnticipos"]);
                decimal montoFondoGarantia = Convert.ToDecimal(reader["MontoFondoGarantia"]);
                decimal descuentoMonto = Convert.ToDecimal(reader["DescuentoMonto"]);
                decimal impuestoPorcentaje = Convert.ToDecimal(reader["impuestoporcentaje"]);
                int costos = Convert.ToInt32(reader["costos"]);
                // Tax is charged on the amount net of deductions. Example: Monto 1000,
                // amortization 100, guarantee fund 50, discount 50, 16 percent, Costos 2 gives 800
                // * 16 / 100 = 128.00. Math.Round rounds midpoints to the nearest even digit.
                decimal impuestoMonto = Math.Round(((monto - importeAmortizacionAnticipos - montoFondoGarantia - descuentoMonto) * impuestoPorcentaje) / 100, costos);

                // InvariantCulture makes the decimal separator '.', so SQL parses the number the
                // same way under any locale.
                cmdText = string.Format(CultureInfo.InvariantCulture, "update EstimacionPorPagar set ImpuestoMonto = {0} where Id = {1}", impuestoMonto, estimacionPorPagarId );

                queries.Add(cmdText);
            }

            // The reader must be closed before the buffered updates can run on the same
            // connection.
            reader.Close();
            queries.ForEach(ExecuteNonQuery);
        }

        /// <summary>
        /// Actualizar manejo de anticipo
        /// </summary>
        private void ActualizaImpuestoMontoComponenteAnticipo()
        {
            string cmdText = "select ca.ComponenteId, ep.Monto, c.impuestoporcentaje, p.costos from componenteanticipo ca " +
                "inner join entidadpagable ep on ep.entidadpagableid = ca.componenteid " +
                "inner join contrato c on c.contratoid = ca.contratoid " +
                "inner join proyectos p on 1 = 1";

            List<string> queries = new List<string>();
            var reader = ExecuteReader(cmdText);

            while (reader.Read())
            {
                int componenteId = Convert.ToInt32(reader["ComponenteId"]);
                decimal monto = Convert.ToDecimal(reader["Monto"]);
                decimal impuestoPorcentaje = Convert.ToDecimal(reader["impuestoporcentaje"]);
                int costos = Convert.ToInt32(reader["costos"]);

                // Example: Monto 250.555 at 16 percent with Costos 2 gives 40.0888, which rounds
                // to 40.09.
                decimal impuestoMonto = Math.Round((monto * impuestoPorcentaje) / 100, costos);

                cmdText = string.Format(CultureInfo.InvariantCulture, "update ComponenteAnticipo set ImpuestoMonto = {0} where ComponenteId = {1}", impuestoMonto, componenteId);

                queries.Add(cmdText);
            }

            reader.Close();
            queries.ForEach(ExecuteNonQuery);
        }

        private SqlDataReader ExecuteReader(string cmdText)
        {
            // string.Format with no arguments returns the text unchanged, but it throws
            // FormatException if the text contains a brace.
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
