/*
 * Calls the base Update first, then runs sp_Modificar_BD on the shared connection and closes the
 * returned reader at once.
 */
using JalreRex.DataBaseUpdate;
using System.Data.SqlClient;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_3_0_0_29 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            SqlCommand actualizaCostos = new SqlCommand("sp_Modificar_BD", connection);            
            actualizaCostos.ExecuteReader().Close();
        }
    }
}
