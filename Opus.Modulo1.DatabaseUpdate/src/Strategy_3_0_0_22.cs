using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Esta Estrategia realiza el Push de la tabla RecursoComponente con la formula Rendimiento = 1 / Cantidad,
    /// esto en caso de que Rendimiento sea 0 y Cantidad sea diferente de cero.
    /// </summary>
    public class Strategy_3_0_0_22 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            int _decimalsCantidadMatrices = ObtenerDecimales();
            EjecutaQuery(_decimalsCantidadMatrices);
            // The connection is closed here, so no later step in this strategy may use it.
            connection.Close();
        }
        private void EjecutaQuery(int decimales)
        {
            var sqlCommand = new SqlCommand(string.Format("UPDATE RecursoComponente " +
                                                          "SET Rendimiento = ROUND(1/Cantidad,{0}) " +
                                                          "WHERE Rendimiento = 0 AND Cantidad <> 0", decimales), connection);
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
                // NULL or no rows both leave 4 decimals.
                retorno = dataReader.IsDBNull(0) ? 4 : (short)dataReader.GetValue(0);
            }
            dataReader.Close();

            return retorno;
        }


    }
}
