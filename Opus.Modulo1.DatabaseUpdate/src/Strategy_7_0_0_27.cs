using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Opus.Modulo1.DatabaseUpdate
{
	/// <summary>
	/// Cambia el nombre del nivel del catálogo de Adus que contegan caracteres especiales
	/// </summary>
	public class Strategy_7_0_0_27 : ModuloUnoUpdateStrategy
	{
		/// <summary>
		/// Ejecuta el proceso de actualizacion
		/// </summary>
		/// <param name="version"></param>
		public override void Update(string version)
		{
			base.Update(version);
			CorregirCaracteresEspeciales();
		}

		/// <summary>
		/// Inicia el proceso de actualización
		/// </summary>
		private void CorregirCaracteresEspeciales()
		{
			DataTable dt = ObtenerDtAdus();

			if (dt == null || dt.Rows.Count == 0)
			{
				return;
			}

			// Anything other than ASCII letters, digits, underscore or space matches, so accented
			// letters such as á or ñ become "_" too.
			Regex regex = new Regex("[^a-zA-Z0-9_ ]");

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				string name = dt.Rows[i]["DisplayName"].ToString().Trim();
				char[] palabra = name.ToCharArray();

				for (int j = 0; j < palabra.Length; j++)
				{
					if (regex.IsMatch(palabra[j].ToString()))
					{
						// Replace swaps every occurrence of that character at once, e.g.
						// "Nivel-1.2" becomes "Nivel_1_2".
						name = name.Replace(palabra[j].ToString(), "_");
					}
				}

				// Every row is written back, changed or not, and the trimmed name replaces the
				// stored one.
				UpdateAdu(dt.Rows[i]["Id"].ToString(), name);
			}
		}

		/// <summary>
		/// Obtiene datos de las adus a actualizar
		/// </summary>
		/// <returns></returns>
		private DataTable ObtenerDtAdus()
		{
			SqlCommand cmd = new SqlCommand(string.Format("SELECT Id, DisplayName FROM Adu "), this.connection);
			DataTable dt = new DataTable();
			SqlDataAdapter sda = new SqlDataAdapter(cmd);
			sda.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Actualiza la adu
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		private void UpdateAdu(string id, string name)
		{
			SqlCommand updateCommand = new SqlCommand("UPDATE Adu set DisplayName = @name WHERE Id = @id", this.connection);
			updateCommand.Parameters.AddWithValue("@name", name);
			updateCommand.Parameters.AddWithValue("@id", id);
			updateCommand.ExecuteNonQuery();
		}
	}
}
