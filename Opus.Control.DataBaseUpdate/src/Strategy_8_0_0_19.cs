/*
 * Copies each resource's CostoPlaneacion onto every ComponenteRecurso row that references it, in
 * one set-based statement after the base update.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_8_0_0_19 : BasicUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            UpdateCostoPlaneacionEnComponenteRecurso();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCostoPlaneacionEnComponenteRecurso()
        {
            // Because of the inner join, component rows whose RecursoID matches no resource keep
            // their current cost.
            SqlCommand command = new SqlCommand(@"UPDATE cr 
                    SET CostoPlaneacion = r.CostoPlaneacion
                    FROM ComponenteRecurso cr
                    INNER JOIN Recursos r ON cr.RecursoID = r.Id", connection);

            command.ExecuteNonQuery();
        }
    }
}
