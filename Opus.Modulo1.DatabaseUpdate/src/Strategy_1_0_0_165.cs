/*
 * Runs the base update first, then calls the sp_Modificar_BD stored procedure and ignores any rows
 * it returns.
 */
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_1_0_0_165 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            // Runs the schema-change procedure on the shared connection.
            var sqlCommand = new SqlCommand("sp_Modificar_BD", connection);
            // The reader is closed at once because the connection cannot run another command while
            // a reader is open.
            sqlCommand.ExecuteReader().Close();
        }
    }
}
