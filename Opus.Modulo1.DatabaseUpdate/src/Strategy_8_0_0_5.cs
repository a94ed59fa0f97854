using System;
using System.Data;
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
	/// <summary>
	/// Actualiza la expresion de los sobrecostoss que usaban variables antiguas
	/// </summary>
	internal class Strategy_8_0_0_5 : ModuloUnoUpdateStrategy
	{
		/// <summary>
		/// Ejecuta el proceso de actualizacion
		/// </summary>
		public override void Update(string version)
		{
			base.Update(version);
			CorregirExpresiones();
		}

		/// <summary>
		/// Actualiza los sobrecostos
		/// </summary>
		private void CorregirExpresiones()
		{
			DataTable dt = ObtenerDtSobrecostos();

			if (dt == null || dt.Rows.Count == 0)
			{
				return;
			}

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				bool huboCambios = false;
				// The expression is trimmed before the replacements, so an updated row is also
				// saved without outer spaces.
				string expresion = dt.Rows[i]["Expresion"].ToString().Trim();

				if (!string.IsNullOrEmpty(expresion))
				{
					// Obsoletas
					if (expresion.Contains("MaterialExplotadoMn"))
					{
						// Replacing the Mn suffix also rewrites any longer name that contains this
						// text; Mn and Me variants collapse into the same variable.
						expresion = expresion.Replace("MaterialExplotadoMn", "MaterialExplotado");
						huboCambios = true;
					}

					if (expresion.Contains("MaterialExplotadoMe"))
					{
						expresion = expresion.Replace("MaterialExplotadoMe", "MaterialExplotado");
						huboCambios = true;
					}

					if (expresion.Contains("ManoDeObraExplotadoMn"))
					{
						expresion = expresion.Replace("ManoDeObraExplotadoMn", "ManoDeObraExplotado");
						huboCambios = true;
					}

					// Only changed rows are written, so a rerun finds nothing left to replace and
					// writes nothing.
					if (huboCambios)
					{
						UpdateExpresion(dt.Rows[i]["SobrecostoId"].ToString(), expresion);
					}
				}
			}
		}

		/// <summary>
		/// Obtiene datos de los sobrecostos a actualizar
		/// </summary>
		/// <returns></returns>
		private DataTable ObtenerDtSobrecostos()
		{
			SqlCommand cmd = new SqlCommand("SELECT SobrecostoId, Expresion FROM Sobrecosto", this.connection);
			DataTable dt = new DataTable();
			SqlDataAdapter sda = new SqlDataAdapter(cmd);
			sda.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Actualiza el sobrecosto con la expresion especificada
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		private void UpdateExpresion(string id, string name)
		{
			SqlCommand updateCommand = new SqlCommand("UPDATE Sobrecosto SET Expresion = @expresion WHERE SobrecostoId = @id", this.connection);
			updateCommand.Parameters.AddWithValue("@expresion", name);
			updateCommand.Parameters.AddWithValue("@id", id);
			updateCommand.ExecuteNonQuery();
		}
	}
}
