/*
 * Recomputes Rendimiento in RecursoComponente as the rounded reciprocal of Cantidad, but only for
 * rows whose two values are both nonzero and disagree with each other at the project's precision.
 * The number of decimals comes from ProyectoPropuesta before the update runs, and the connection
 * is closed at the end.
 */
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Esta Estrategia realiza el Push de la tabla RecursoComponente con la formula (Rendimiento = 1 / Cantidad) para aquellos componentes que sus datos sean inconsistentes.
    /// </summary>
    public class Strategy_3_0_0_23 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            int _decimalsCantidadMatrices = ObtenerDecimales();
            EjecutaQuery(_decimalsCantidadMatrices);
            connection.Close();
        }
        private void EjecutaQuery(int decimales)
        {
            // Example with 4 decimals: Cantidad 3 and Rendimiento 0.5 give ROUND(1/0.5,4) = 2, not
            // 3, and ROUND(1/3,4) = 0.3333, not 0.5, so Rendimiento becomes 0.3333.
            var sqlCommand = new SqlCommand(string.Format(
                "UPDATE RecursoComponente " +
                "SET Rendimiento = ROUND(1/Cantidad, {0}) " +
                 "WHERE Rendimiento != 0  AND Cantidad != 0 " +
                        "AND Cantidad != ROUND(1/Rendimiento, {0}) " +
                        "AND Rendimiento != ROUND(1/Cantidad, {0}) ", decimales), connection);
            sqlCommand.ExecuteNonQuery();
        }

        private int ObtenerDecimales()
        {
            int retorno = 4;
            var sqlCommand = new SqlCommand("SELECT CalculosDecimalesEnCantidadesMatrices FROM ProyectoPropuesta", connection);
            SqlDataReader dataReader;
            dataReader = sqlCommand.ExecuteReader();
            while (dataReader.Read())
            {
                // A NULL falls back to 4, and so does a result with no rows; with several rows the
                // last one wins.
                retorno = dataReader.IsDBNull(0) ? 4 : (short)dataReader.GetValue(0);
            }
            dataReader.Close();

            return retorno;
        }
    }
}
