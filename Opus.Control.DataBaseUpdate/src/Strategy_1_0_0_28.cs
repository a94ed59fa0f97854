/*
 * Sets FactorRendimientoBase, FactorRendimiento1 and FactorRendimiento2 to 1 on every
 * ComponenteRecurso row, then calls the base Update.
 */
using JalreRex.DataBaseUpdate;
using System.Data.SqlClient;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_1_0_0_28 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            SqlCommand command = new SqlCommand("UPDATE ComponenteRecurso set FactorRendimientoBase = '1', FactorRendimiento1 = '1', FactorRendimiento2 ='1'", this.connection);
            command.ExecuteNonQuery();

            base.Update(version);
        }
    }
}
