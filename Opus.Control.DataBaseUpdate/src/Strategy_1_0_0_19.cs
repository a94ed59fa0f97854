/*
 * Sets FechaInicioAnalisisBodega and FechaFinAnalisisBodega on every Proyectos row to the server's
 * current time through GETDATE(), then calls the base Update.
 */
using JalreRex.DataBaseUpdate;
using System.Data.SqlClient;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_1_0_0_19 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            SqlCommand command = new SqlCommand("UPDATE Proyectos set FechaInicioAnalisisBodega = GETDATE(), FechaFinAnalisisBodega = GETDATE()", this.connection);
            command.ExecuteNonQuery();

            base.Update(version);
        }
    }
}
