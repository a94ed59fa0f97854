/*
 * Normalizes salary data in ManoDeObra and Indirecto with six UPDATE statements run in order, then
 * calls the base update. Nulls are replaced with 0 first. After that, factors equal to 0 on rows
 * not using the FSR sheet or template are set to 1, so a null FactorSalarioGravable on such a row
 * ends up as 1.
 */
using System.Data.SqlClient;
using JalreRex.DataBaseUpdate;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Actualiza y comprueba datos vacíos, nulos, entre otros.
    /// </summary>
    public class Strategy_3_0_0_84: BasicUpdateStrategy
    {
        private string updateQuery1;
        private string updateQuery2;
        private string updateQuery3;
        private string updateQuery4;
        private string updateQuery5;
        private string updateQuery6;

        public Strategy_3_0_0_84()
        {
            updateQuery1 = "UPDATE ManoDeObra SET FactorSalarioGravable = 0 WHERE FactorSalarioGravable is null";
            updateQuery2 = "UPDATE ManoDeObra SET SalarioTabulado = 0 WHERE SalarioTabulado is null";
            updateQuery3 = "UPDATE Indirecto SET FactorSalarioGravable = 0 WHERE FactorSalarioGravable is null";
            updateQuery4 = "UPDATE ManoDeObra SET FactorSalarioGravable = 1 WHERE UtilizarHojaDeFsr = 0 AND FactorSalarioGravable = 0";
            updateQuery5 = "UPDATE ManoDeObra SET FactorSalarioBase = 1 WHERE UtilizarHojaDeFsr = 0 AND FactorSalarioBase = 0";
            updateQuery6 = "UPDATE Indirecto SET FactorSalarioGravable = 1 WHERE UsarPlantillaFSR = 0 AND FactorSalarioGravable = 0";
        }

        public override void Update(string version)
        {
            EjecutarQuery(updateQuery1);
            EjecutarQuery(updateQuery2);
            EjecutarQuery(updateQuery3);
            EjecutarQuery(updateQuery4);
            EjecutarQuery(updateQuery5);
            EjecutarQuery(updateQuery6);

            // The base update is reached only after all six statements have run without throwing.
            base.Update(version);
        }

        private void EjecutarQuery(string query)
        {
            var cmm = new SqlCommand(query, connection);
            // The connection is opened and closed around each command, so it must be closed when
            // Update starts or Open throws.
            connection.Open();
            cmm.ExecuteNonQuery();
            connection.Close();
        }
    }
}
