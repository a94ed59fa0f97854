using JalreRex.DataBaseUpdate;

using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Interfaz gráfica y actualizaciones comunes para la versión 6.0.0.10 de la base de datos.
    /// </summary>
    public class Strategy_6_0_0_10 : BasicUpdateStrategy
    {
        
        private string updateQuery;

		/// <summary>
		/// Actualiza la Base de Datos para el cálculo del Estudio de Costos de un Proyecto Propuesta.
		/// </summary>
		/// <param name="version">Versión de la base de datos.</param>
        public override void Update(string version)
        {
            // The rate is read only when estimates exist; the update would have no rows to change
            // otherwise.
            if(ExistenEstimaciones())
            {
                decimal impuesto = ObtenerImpuesto();
                EjecutarQuery(updateQuery, impuesto);
            }

			// Ejecuta la actualizacion de este nivel.
            base.Update(version);
        }

        private bool ExistenEstimaciones()
        {
            // This strategy opens and closes the connection itself around each command.
            connection.Open();
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "SELECT COUNT(*) FROM Estimacion";
            int cantidad = (int)command.ExecuteScalar();
            connection.Close();
            return cantidad > 0;
        }

        private decimal ObtenerImpuesto()
        {
            connection.Open();
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "SELECT CalculosPorcentajeImpuesto FROM ProyectoPropuesta";
            // The cast throws if ProyectoPropuesta is empty or the value is NULL; with several
            // rows only the first is used.
            decimal impuesto = (decimal)command.ExecuteScalar();
            connection.Close();
            return impuesto;
        }

		/// <summary>
		/// Ejecuta una sentencia SQL.
		/// </summary>
		/// <param name="query">Sentencia SQL.</param>
		/// <param name="impuesto">El porcentaje del impuesto.</param>
        private void EjecutarQuery(string query, decimal impuesto)
        {
            SqlCommand command = new SqlCommand(query, connection);
            command.Parameters.AddWithValue("@impuesto", impuesto);
            connection.Open();
            command.ExecuteNonQuery();
            connection.Close();
        }

		/// <summary>
		/// Construye una nueva instancia de la Clase Strategy_6_0_0_10.
		/// </summary>
		public Strategy_6_0_0_10()
        {
            // No WHERE clause: every estimate takes the single project tax rate.
            updateQuery = "UPDATE Estimacion SET PorcentajeImpuesto = @impuesto";
        }
    }
}
