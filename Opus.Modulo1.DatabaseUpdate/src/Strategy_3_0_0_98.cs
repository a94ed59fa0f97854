using System.Data.SqlClient;

using JalreRex.DataBaseUpdate;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Interfaz gráfica y actualizaciones comunes para la versión 3.0.0.98 de la base de datos.
    /// </summary>
    public class Strategy_3_0_0_98 : BasicUpdateStrategy
    {
        #region Variables

        string updateQuery1;

        #endregion Variables

		/// <summary>
		/// Actualiza la Base de Datos para poder usar expresiones en el Consolidado y definir el finaciamiento directo.
		/// </summary>
		/// <param name="version">Versión de la base de datos.</param>
        public override void Update(string version)
        {
			// Funcion que debe de ejecutarse.
            EjecutarQuery(updateQuery1);

			// Ejecuta la actualizacion de nivel superior.
            base.Update(version);
        }

		/// <summary>
		/// Ejecuta una sentencia SQL.
		/// </summary>
		/// <param name="query">Sentencia SQL.</param>
        private void EjecutarQuery(string query)
        {
            SqlCommand command = new SqlCommand(query, connection);
            connection.Open();
            command.ExecuteNonQuery();
            connection.Close();
        }

        public Strategy_3_0_0_98()
        {

            // Enables every cost application flag on all ProyectoPropuesta rows.
            updateQuery1 = "UPDATE ProyectoPropuesta SET AplicarIndirectoOficina = 1, " +
                                                       "AplicarIndirectoCampo = 1, " +
                                                       "AplicarIndirctosConsolidado = 1, " +
                                                       "AplicarFinanciamiento = 1, " +
                                                       "AplicarUtilidad = 1, " +
                                                       "AplicarCargosAdicionales = 1";
        }
    }
}
