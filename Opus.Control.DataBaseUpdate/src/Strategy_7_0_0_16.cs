/*
 * Sets EstadoAnticipo on each advance component from the status of its contract, after the base
 * update. The contract pairs are read first and the reader is closed. Then one parameterized
 * UPDATE runs per pair.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_7_0_0_16 : BasicUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            SetEstadoAnticipo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEstadoAnticipo()
        {
            List<SqlCommand> sentencias = new List<SqlCommand>();
            // The inner join leaves out advance rows whose ContratoId has no matching contract, so
            // their EstadoAnticipo is not touched.
            string query =
                    @"SELECT ca.ComponenteId, c.Estatus
                            FROM ComponenteAnticipo ca
                            INNER JOIN Contrato c ON ca.ContratoId = c.ContratoId";
            SqlDataReader sdr = ExecuteReader(query);
            while (sdr.Read())
            {
                int id = Convert.ToInt32(sdr[0]);
                // Contract status 4 gives 0, and any other status gives 1. The UPDATE matches by
                // ComponenteId, so if one component appears in several rows, the last row read
                // sets the value for all of them.
                int estaPagado = (Convert.ToInt32(sdr[1]) == 4) ? 0 : 1;
                SqlCommand cmd = new SqlCommand("UPDATE ComponenteAnticipo SET EstadoAnticipo = @estado WHERE ComponenteId = @id", connection);
                cmd.Parameters.AddWithValue("@estado", estaPagado);
                cmd.Parameters.AddWithValue("@id", id);
                sentencias.Add(cmd);
            }
            sdr.Close();
            sentencias.ForEach(sentencia => sentencia.ExecuteNonQuery());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SqlDataReader ExecuteReader(string cmdText)
        {
            SqlCommand cmd = new SqlCommand(string.Format(cmdText), connection);
            return cmd.ExecuteReader();
        }
    }
}
