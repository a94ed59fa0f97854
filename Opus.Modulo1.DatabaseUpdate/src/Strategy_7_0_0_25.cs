using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
	/// <summary>
	/// Crea familias FamiliaDeIndices del grupo IPP2012
	/// </summary>
	public class Strategy_7_0_0_25 : ModuloUnoUpdateStrategy
	{
		public static Dictionary<string, string> FamiliasNuevas
		{
			get 
			{
				// A new dictionary is built on every access; keys become Clave and values Nombre.
				return new Dictionary<string, string>
				{
					{"670885", "Papel higiénico"},
					{"670968", "Bolsas y películas de polietileno"},
					{"670973", "Botellas y otros envases de plástico"},
					{"670976", "Envases de plástico"}
				};
			}
		}

		/// <summary>
		/// Ejecuta el proceso de actualizacion
		/// </summary>
		/// <param name="version"></param>
		public override void Update(string version)
		{
			base.Update(version);
			ProcesarFamiliasInegi();
		}

		/// <summary>
		/// Inicia el proceso de insercion
		/// </summary>
		private void ProcesarFamiliasInegi()
		{
			int idFamilia;
			int idReferencia;

			// Ids come from one hi value and are incremented only for inserted families.
			idFamilia = GetNextHi();
			// If the reference row is missing this returns 0 and the families are still inserted
			// with reference 0.
			idReferencia = GetReferenciaInegi();

			foreach (KeyValuePair<string, string> item in FamiliasNuevas)
			{
				// Names already present are skipped, so rerunning the update does not duplicate
				// families.
				if (PuedeInsertarFamiliaInegi(item.Value))
				{
					InsertFamilia(idFamilia, item.Key, item.Value, idReferencia);
					idFamilia++;
				}
			}
		}

		/// <summary>
		/// hilo
		/// </summary>
		/// <returns></returns>
		private int GetNextHi()
		{
			SqlCommand cmd = new SqlCommand
			{
				Connection = this.connection,
				CommandText = "sp_GetNextHiLo",
				CommandType = CommandType.StoredProcedure
			};

			cmd.Parameters.Add("@nextHi", SqlDbType.Int).Direction = ParameterDirection.Output;
			cmd.ExecuteNonQuery();

			return (int)cmd.Parameters[0].Value;
		}

		/// <summary>
		/// Verifica si existe un registro con el Nombre de la referencia INPP
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool PuedeInsertarFamiliaInegi(string name)
		{
			SqlCommand cmd = new SqlCommand("SELECT FamiliaDeIndicesId FROM FamiliaDeIndices WHERE Nombre = @nombre ", this.connection);
			cmd.Parameters.AddWithValue("@nombre", name ?? string.Empty);
			// ExecuteScalar returns null only when no row matched, which means the name is free to
			// insert.
			return cmd.ExecuteScalar() == null;
		}

		/// <summary>
		/// Inserta la Familia nueva
		/// </summary>
		/// <param name="idFamilia"></param>
		/// <param name="clave"></param>
		/// <param name="nombre"></param>
		/// <param name="idReferencia"></param>
		private void InsertFamilia(int idFamilia, string clave, string nombre, int idReferencia)
		{
			// The ids are integers formatted into the text; clave and nombre go in as parameters.
			SqlCommand cmd = new SqlCommand(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},@clave,@nombre,{1})", 
				idFamilia, idReferencia), this.connection);
			cmd.Parameters.AddWithValue("@clave", clave ?? string.Empty);
			cmd.Parameters.AddWithValue("@nombre", nombre ?? string.Empty);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Obtiene Referencia INPP
		/// </summary>
		/// <returns></returns>
		public int GetReferenciaInegi()
		{
			SqlCommand cmd = new SqlCommand("SELECT ReferenciaDeIndicesId FROM ReferenciaDeIndices WHERE Nombre = 'INEGI/IPP2012/IPPG/IPGPPT' ", this.connection);
			int idReferencia = 0;
			using (SqlDataReader reader = cmd.ExecuteReader())
			{
				if (reader.Read())
				{
					int.TryParse(reader[0].ToString(), out idReferencia);
				}
			}
			
			return idReferencia;
		}
	}
}
