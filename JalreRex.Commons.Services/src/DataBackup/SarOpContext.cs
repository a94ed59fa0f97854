namespace JalreRex.Commons.Services.DataBackup
{
    using System.Data.SqlClient;

    /// <summary>
    /// Lee obras de una base de obras de ajuste (tablas Obrainversionbase y Obratipoobra).
    /// </summary>
    public class SarOpContext
    {
        private readonly string connectionString;

        public SarOpContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// La obra de licitación del id dado con sus obras y el tipo de cada una.
        /// </summary>
        public T Load<T>(int id) where T : Obralicitacionbase, new()
        {
            T obraLicitacion = new T { Id = id };
            using (SqlConnection conexion = new SqlConnection(connectionString))
            using (SqlCommand comando = new SqlCommand("SELECT o.Nombre, t.Nombre FROM Obrainversionbase o INNER JOIN Obratipoobra t ON t.Id = o.ObratipoobraId WHERE o.ObralicitacionbaseId = @id ORDER BY o.Id", conexion))
            {
                comando.Parameters.AddWithValue("@id", id);
                conexion.Open();
                using (SqlDataReader lector = comando.ExecuteReader())
                {
                    while (lector.Read())
                    {
                        obraLicitacion.Obras.Add(new Obrainversionbase { Nombre = lector.GetString(0), Obratipoobra = new Obratipoobra { Nombre = lector.GetString(1) } });
                    }
                }
            }
            return obraLicitacion;
        }
    }
}
