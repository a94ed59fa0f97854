/*
 * Clears SubfamiliaId on every resource that has a subfamily but no family, after the base update.
 * It first reads the matching ids through a data reader, then runs one parameterized UPDATE per
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_7_0_0_14 : BasicUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            EliminaSubFamiliaSinFamilia();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EliminaSubFamiliaSinFamilia()
        {
            List<SqlCommand> sentencias = new List<SqlCommand>();
            string query =
                    @"SELECT Id FROM Recursos Where FamiliaId IS NULL AND SubfamiliaId IS NOT NULL";
            SqlDataReader sdr = ExecuteReader(query);
            while (sdr.Read())
            {
                int recursoid = Convert.ToInt32(sdr[0]);
                SqlCommand cmd = new SqlCommand("UPDATE Recursos SET SubfamiliaId = NULL WHERE iD = @id", connection);
                cmd.Parameters.AddWithValue("@id", recursoid);
                sentencias.Add(cmd);
            }
            // The reader must be closed before the queued updates run. A SqlConnection cannot
            // execute another command while a reader on it is open, unless multiple active result
            // sets are enabled.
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
