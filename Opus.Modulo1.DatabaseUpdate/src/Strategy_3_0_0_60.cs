/*
 * Fills Sobrecosto.TipoSobrecostoPersonalizado from Tipo before the base update runs, opening and
 * closing the connection around that single command.
 */
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_60 : JalreRex.DataBaseUpdate.BasicUpdateStrategy
    {
        private string updateQuery;

        public Strategy_3_0_0_60()
        {
            // Tipo 2 maps to 1, and every other Tipo, NULL included, maps to 0.
            updateQuery = "UPDATE Sobrecosto SET TipoSobrecostoPersonalizado = (CASE WHEN Tipo = 2 THEN 1 ELSE 0 END)";
        }

        public override void Update(string version)
        {
            EjecutarQuery();
            base.Update(version);
        }

        private void EjecutarQuery()
        {
            SqlCommand command = new SqlCommand(updateQuery, connection);
            connection.Open();
            command.ExecuteNonQuery();
            connection.Close();
        }
    }
}
