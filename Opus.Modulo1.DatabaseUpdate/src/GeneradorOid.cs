/*
 * Derives a new id from the current next_hi in hibernate_unique_key, then increments next_hi so
 * that the next call derives a different id.
 */
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    internal class GeneradorOid
    {
        internal int GenerarNextOid(SqlConnection connection)
        {
            SqlCommand cmd = new SqlCommand("Select next_hi from hibernate_unique_key", connection);
            var value = (int)cmd.ExecuteScalar();
            // For value 3: 3 + 3 * 32467 = 97404.
            int generatedOid = value + (value * 32467);
            cmd.CommandText = "update hibernate_unique_key set next_hi = next_hi + 1";
            cmd.ExecuteNonQuery();
            return generatedOid;
        }
    }

}
