/*
 * Calls the base Update, then tries to create the Reindexar stored procedure and calls it with
 * parent id 65536. Reindexar numbers the Indice of a parent's PlanDeEjecucion children in
 * LeftIndex order and recurses into each child whose Tipo is 1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_5_0_0_8 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            
            var command = new SqlCommand(GetSqlCommandText(), connection);
            
            // Any exception from the CREATE is discarded, for example when the procedure already
            // exists from an earlier run, so the call below still runs.
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }

            SqlCommand sqlCommand = new SqlCommand("Reindexar", connection);
            sqlCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter param = sqlCommand.Parameters.Add("@idInput", SqlDbType.Int);
            param.Direction = ParameterDirection.Input;
            // The call has no surrounding catch, so a failure inside Reindexar propagates out of
            // Update.
            param.Value = 65536;
            sqlCommand.ExecuteScalar();
        }

        private string GetSqlCommandText()
        {
            // Example: children A, B and C in LeftIndex order get Indice 1, 2 and 3. If B has Tipo
            // 1, a nested call numbers B's own children from 1. The cursor is LOCAL so that each
            // nested call gets its own cursor. TOP lets ORDER BY appear in the derived table. SQL
            // Server allows at most 32 levels of nested procedure calls.
            return "CREATE PROCEDURE [dbo].[Reindexar]       " +
                    "@idInput int       " +
                    "AS BEGIN DECLARE @indice int " +
                    "DECLARE @id int " +
                    "DECLARE @tipo int " +
                    "DECLARE @padreId int " +
                    "DECLARE @Clave nvarchar " +
                    "DECLARE cursor1 CURSOR LOCAL FOR (SELECT * FROM (SELECT TOP 999999 Id, Tipo, PadreId from PlanDeEjecucion WHERE PadreId = @idInput ORDER BY LeftIndex ASC)AS TABLA) " +
                    "OPEN cursor1 " +
                    "FETCH NEXT FROM cursor1 into @id, @tipo, @padreId " +
                    "SET @indice = 0 " +
                    "WHILE @@fetch_status=0 " +
                    "BEGIN SET @indice = @indice + 1 UPDATE PlanDeEjecucion SET Indice = @indice WHERE Id = @id " +
                    "IF (@tipo = 1) EXEC dbo.Reindexar @id " +
                    "FETCH NEXT FROM cursor1 INTO @id, @tipo, @padreId " +
                    "END CLOSE cursor1 DEALLOCATE cursor1 " +
                    "END ";
        }

    }
}
