/*
 * Recomputes CantidadRelativa for resource components after the base version update runs. Rows
 * from ComponenteRecurso joined to their parent PlanDeEjecucion are first read into parameter
 * sets, and only after the reader closes are the UPDATE commands sent over the same connection.
 */
using Jalrerex.Commons.Services.Utility;
using Jalrerex.Windows.ProjectSession;
using JalreRex.DataBaseUpdate;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_9_0_0_9 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            SetEstadoAnticipo();
        }

        private void SetEstadoAnticipo()
        {
            List<SqlParameter[]> queries = new List<SqlParameter[]>();

            string cmdCommand = $"SELECT r.ComponenteID, r.Cantidad, p.Cantidad " +
                $"FROM ComponenteRecurso r INNER JOIN PlanDeEjecucion p " +
                $"ON r.PadreID = p.Id";
                
            SqlDataReader reader = ExecuteReader(cmdCommand);
            while (reader.Read())
            {
                int componenteResuroId = Convert.ToInt32(reader[0]);
                decimal cantidadRecursoMadre = Convert.ToDecimal(reader[1]);
                decimal cantidadPlanEjecucion = Convert.ToDecimal(reader[2]);

                queries.Add(new SqlParameter[]
                {
                    new SqlParameter("@CantidadRecursoMadre", cantidadRecursoMadre),
                    new SqlParameter("@CantidadPlanEjecucion", cantidadPlanEjecucion),
                    new SqlParameter("@ComponenteId", componenteResuroId)
                });
            }
            // Closing here matters: while a reader is open, the connection cannot run the later
            // UPDATE commands unless multiple active result sets are enabled.
            reader.Close();

            cmdCommand = $"UPDATE ComponenteRecurso " +
                $"SET CantidadRelativa = @CantidadRecursoMadre * @CantidadPlanEjecucion " +
                $"WHERE ComponenteId = @ComponenteId";
            // Each parameter set runs its own UPDATE; for example, a Cantidad of 2 under a plan
            // Cantidad of 3 gives a CantidadRelativa of 6. When one ComponenteID appears in
            // several joined rows, the product from the last row read remains.
            queries.ForEach(parameters => ExecuteNonQuery(cmdCommand, parameters));
        }

        private SqlDataReader ExecuteReader(string cmdText)
        {
            SqlCommand sqlCommand = new SqlCommand(string.Format(cmdText), this.connection);
            // The caller owns the returned reader and must close it before reusing the connection.
            return sqlCommand.ExecuteReader();
        }

        private void ExecuteNonQuery(string cmdText, params SqlParameter[] parameters)
        {
            SqlCommand sqlCommand = new SqlCommand(string.Format(cmdText), this.connection);
            sqlCommand.Parameters.AddRange(parameters);
            sqlCommand.ExecuteNonQuery();
        }

    }
}
