using System.Data;
using System.Data.SqlClient;

using JalreRex.DataBaseUpdate;

namespace Opus.Modulo1.DatabaseUpdate
{
	/// <summary>
	/// Interfaz gráfica y estrategia de actualización para la versión 3.0.0.77 de la base de datos para el Módulo 1.
	/// </summary>
	public class Strategy_3_0_0_77 : ModuloUnoUpdateStrategy
	{
		/// <summary>
		/// Actualiza la base de datos para todos los factores especiales asociados a la división mediadores (bloqueos).
		/// </summary>
		/// <param name="version">Versión de la base de datos.</param>
		public override void Update(string version)
		{
			// Both tables are read into memory before the deletes; the reinsert depends on these
			// copies.
			base.Update(version);

			//Obtener todos los factores especiales de la tabla de ConfiguracionFactorEquipoCH cuyos FactorEquipoCHId
			//sean mayores a 12 (se están ignorando los registros con FactorEquipoCHId igual a nulo). Se tienen que almacenar
			//tanto los ids del equipo como el factor que lo asocia de aquí para poder cubrir con la existencia que se tiene
			//en las máquinas asociadas a la sección mediadores.
			DataTable configuracionFactores = ObtenerDT("SELECT ConfiguracionFactorEquipoCHId, PorcentajeEnEspera, PorcentajeInactivo, FactorEquipoCHId, ConfiguracionEquipoId FROM ConfiguracionFactorEquipoCH WHERE FactorEquipoCHId > 12", "ConfiguracionFactores");

			//Obtener los datos de la tabla factorEquipoCH para todos los ids mayores a 12.
			DataTable factoresCH = ObtenerDT("SELECT FactorEquipoCHId, Categoria, PorcentajeEnEspera, PorcentajeInactivo FROM FactorEquipoCH WHERE FactorEquipoCHId > 12", "FactoresCH");

			transaction = connection.BeginTransaction();
			try
			{
				//Eliminar todos los factores (Desde la tabla ConfiguracionFactorEquipoCH) cuyos ids sean superiores a 12.
				EjecutaDeleteSimple("DELETE FROM ConfiguracionFactorEquipoCH WHERE FactorEquipoCHId > 12");

				//Eliminar todos los factores (Desde la tabla FactorEquipoCH) cuyos ids sean superiores a 12.
				EjecutaDeleteSimple("DELETE FROM FactorEquipoCH WHERE FactorEquipoCHId > 12");

				//Insertar los nuevos factores, tomando en cuenta que deben de llevar el mismo id de la categoría. Iteración sobre
				//la tabla de factorEquipoCH.
				EjecutaInsertEspecifico(factoresCH);

				// Each configuration is pointed at the new id of the factor it referenced.
				foreach (DataRow configuracion in configuracionFactores.Rows)
				{
					for (int j = 0; j < factoresCH.Rows.Count; j++)
					{
						if (Equals(configuracion[3], factoresCH.Rows[j][0]))
						{
							configuracion[3] = 13 + j;
							break;
						}
					}
				}

				//Insertar todas las configuraciones asociadas a los nuevos factores. Iteración sobre la tabla de ConfiguracionFactorEquipoCH.
				EjecutaInsertEspecifico(configuracionFactores);

				transaction.Commit();
			}
			catch
			{
				transaction.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Se extrae los documentos correspondiente a los factores CH con ids superiores a 12.
		/// </summary>
		/// <param name="query">Consulta a ejecutar.</param>
		/// <param name="name">Nombre del DataTable.</param>
		private DataTable ObtenerDT(string query, string name)
		{
			SqlCommand sqlCommand = new SqlCommand(query, connection);
			DataTable dtGenerated = new DataTable(name);

			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);

			sqlDataAdapter.Fill(dtGenerated);

			return dtGenerated;

		}

		/// <summary>
		/// Ejecuta un procedimiento de eliminación (Solo hasta el momento para los factores CH).
		/// </summary>
		/// <param name="sqlDelete">Se esperan comandos delete simples asociados a la tabla FactorEquipoCH y ConfiguracionFactorEquipoCH.</param>
		private void EjecutaDeleteSimple(string sqlDelete)
		{
			SqlCommand sqlCommand = new SqlCommand(sqlDelete, connection, transaction);
			sqlCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Ejecuta un procedimiento de inserción (Solo hasta el momento para los factores CH).
		/// </summary>
		/// <param name="dt">Conjunto de datos de donde se extraerán los datos que deben de insertarse.</param>
		private void EjecutaInsertEspecifico(DataTable dt)
		{
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				SqlCommand command = null;

				//Los FactoresCH deben de insertarse con un id consecutivo (13 en adelante) con la categoria previa, los porcentajes se mantiene.
				if (dt.TableName == "FactoresCH")
				{
					command = new SqlCommand("INSERT INTO FactorEquipoCH (FactorEquipoCHId, Categoria, PorcentajeEnEspera, PorcentajeInactivo)" +
																			" VALUES (@FactorEquipoCHId, @Categoria, @PorcentajeEnEspera, @PorcentajeInactivo)", connection, transaction);

					// Ids are renumbered by row order: the first saved row becomes 13 with
					// Categoria 2, the second 14 with Categoria 3, whatever the old ids were.
					command.Parameters.AddWithValue("@FactorEquipoCHId", 13 + i);
					command.Parameters.AddWithValue("@Categoria", 2 + i);
					command.Parameters.AddWithValue("@PorcentajeEnEspera", dt.Rows[i][2]);
					command.Parameters.AddWithValue("@PorcentajeInactivo", dt.Rows[i][3]);

				}

				//Las configuraciones CH deben de insertarse con un id predefinido o que ya se encontraba anteriormente (ConfiguracionFactorEquipoCHId),
				//al igual que los porcentajes (PorcentajeEnEspera, PorcentajeInactivo), sin embargo el FactorEquipoCHId debe de iniciar desde 13, así como
				//el ConfiguracionEquipoId debe de mantenerse el mismo ya que sigue apuntando al mismo equipo.
				else if (dt.TableName == "ConfiguracionFactores")
				{
					command = new SqlCommand("INSERT INTO ConfiguracionFactorEquipoCH (ConfiguracionFactorEquipoCHId, PorcentajeEnEspera, PorcentajeInactivo, FactorEquipoCHId, ConfiguracionEquipoId)" +
																			" VALUES (@ConfiguracionFactorEquipoCHId, @PorcentajeEnEspera, @PorcentajeInactivo, @FactorEquipoCHId, @ConfiguracionEquipoId)", connection, transaction);

					// Columns are read by position, so they must match the order of the SELECT in
					// Update.
					command.Parameters.AddWithValue("@ConfiguracionFactorEquipoCHId", dt.Rows[i][0]);
					command.Parameters.AddWithValue("@PorcentajeEnEspera", dt.Rows[i][1]);
					command.Parameters.AddWithValue("@PorcentajeInactivo", dt.Rows[i][2]);
					// Uses the FactorEquipoCHId already mapped in Update to the new id of the
					// factor that the configuration referenced.
					command.Parameters.AddWithValue("@FactorEquipoCHId", dt.Rows[i][3]);
					command.Parameters.AddWithValue("@ConfiguracionEquipoId", dt.Rows[i][4]);
				}

				// Tables with any other name insert nothing.
				if (command != null)
				{
					command.ExecuteNonQuery();
				}
			}
		}

	}
}
