/*
 * Runs the base update, then sets ActualizacionNecesaria to 1 in the Proyectos table.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_7_0_0_13 : BasicUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            UpdateActualizacionNecesaria();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateActualizacionNecesaria()
        {
            // There is no WHERE clause, so every Proyectos row is flagged, and running it again
            // changes nothing.
            var query = $"UPDATE Proyectos SET ActualizacionNecesaria = 1";
            SqlCommand mySqlCommand = new SqlCommand(query, connection);
            mySqlCommand.ExecuteNonQuery();
        }
    }
}
