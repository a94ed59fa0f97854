/*
 * Sets TipoMoneda on all Proyectos rows from the suffix of the current database name, after the
 * base update.
 */
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_8_0_0_10 : BasicUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            UpdateTipoMoneda();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTipoMoneda()
        {
            SqlCommand command = new SqlCommand("SELECT DB_NAME() AS NAME", connection);
            SqlDataReader sqlDataReader = command.ExecuteReader();
            string dbName = string.Empty;

            while (sqlDataReader.Read())
            {
                // The name is upper-cased, and a name that is an .MDF file path is cut down to the
                // bare file name, so obra_mn.mdf becomes OBRA_MN.
                dbName = sqlDataReader[0].ToString().ToUpper();
                if (dbName.EndsWith(".MDF"))
                {
                    dbName = Path.GetFileNameWithoutExtension(dbName);
                }
            }

            sqlDataReader.Close();
            // The suffix _MN gives 1 and _ME gives 2. Any other name leaves 0, including an empty
            // one when no row was read.
            int tipoMoneda = 0;

            if (dbName.EndsWith("_MN"))
            {
                tipoMoneda = 1;
            }
            else if (dbName.EndsWith("_ME"))
            {
                tipoMoneda = 2;
            }

            SqlCommand updateCommand = new SqlCommand("UPDATE Proyectos set TipoMoneda = @tipoMoneda", connection);
            updateCommand.Parameters.AddWithValue("@tipoMoneda", tipoMoneda);
            updateCommand.ExecuteNonQuery();
        }
    }
}
