using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace Opus.Modulo1.DatabaseUpdate
{
	/// <summary>
	/// El Update crea el insumo de valor de adquisición de los equipos que no cuentan con uno
	/// </summary>
	public class Strategy_5_0_0_8 : ModuloUnoUpdateStrategy
	{
		/// <summary>
		/// Ejecuta los cambios de la estrategia
		/// </summary>
		/// <param name="version">Version de la BD</param>
		public override void Update(string version)
		{
			// The base update runs before any equipment rows are read, so whatever it changes is
			// visible to the query below.
			base.Update(version);

			ProccesarCostosHorario();
		}

		/// <summary>
		/// Extrae los datos de los equipos que no cuentan con un insumo
		/// </summary>
		private void ProccesarCostosHorario()
		{
			// TipoRecurso 5 rows are joined to their hourly cost and analysis currency; the outer
			// joins leave those columns DBNull when no CostoHorario row exists.
			DataTable dt = ObtenerDT("SELECT r.RecursoId, r.Clave, r.Descripcion, r.UltimaActualizacion, c.ValorDeAdquisicion, c.InsumoValorDeAdquisicionId, m.Indice, m.TipoDeCambio, c.OtrosCargosFijos, c.OtrosCargosFijosMn, c.OtrosCargosFijosMe FROM Recurso r LEFT OUTER JOIN CostoHorario c ON r.RecursoId = c.RecursoId LEFT OUTER JOIN MonedaPropuesta m ON m.MonedaPropuestaId = c.MonedaAnalisisId WHERE TipoRecurso = 5");

			if (dt != null && dt.Rows.Count > 0)
			{
				// One hi value is fetched for the whole run and then incremented locally, so every
				// new supply gets a consecutive id starting at it.
				int hiLoValue = GetNextHi();

				for (int i = 0; i < dt.Rows.Count; i++)
				{
					decimal va = 0;
					decimal vam = 0;
					decimal vame = 0;

					// DBNull converts to an empty string, so a missing InsumoValorDeAdquisicionId
					// takes this branch; an equipment row without CostoHorario has no acquisition
					// value and is skipped, as it has no hourly cost to link the new supply to.
					string valorAdqId = dt.Rows[i]["InsumoValorDeAdquisicionId"].ToString();

					if ((valorAdqId == null || string.IsNullOrEmpty(valorAdqId)) && !Convert.IsDBNull(dt.Rows[i]["ValorDeAdquisicion"]))
					{
						int recursoId = Convert.ToInt32(dt.Rows[i]["RecursoId"]);
						// Only the key is cut, suffixed with -VA and checked for uniqueness; the
						// new supply takes the equipment's description as it stands.
						string clave = ObtenerClaveValida(dt.Rows[i]["Clave"].ToString());
						string descripcion = dt.Rows[i]["Descripcion"].ToString();
						// Today's date is the fallback when the stored date cannot be converted
						// below.
						string ultimaActualizacion = DateTime.Now.Date.ToString("yyyy-MM-dd");
						decimal valorAdq = Convert.ToDecimal(dt.Rows[i]["ValorDeAdquisicion"]);
						// Convert.ToInt16 throws on DBNull, so an equipment row with no currency
						// match stops the update here.
						int indiceMoneda = Convert.ToInt16(dt.Rows[i]["Indice"]);
						decimal tipoCambio = Convert.ToDecimal(dt.Rows[i]["TipoDeCambio"]);
						decimal otrosCargosFijos = Convert.ToDecimal(dt.Rows[i]["OtrosCargosFijos"]);
						decimal otrosCargosFijosMn = Convert.ToDecimal(dt.Rows[i]["OtrosCargosFijosMn"]);
						decimal otrosCargosFijosMe = Convert.ToDecimal(dt.Rows[i]["OtrosCargosFijosMe"]);

						// A DataRow cell is never null, only DBNull; the empty catch is what
						// actually swallows a failed conversion and keeps the fallback date.
						if (dt.Rows[i]["UltimaActualizacion"] != null)
						{
							try
							{
								ultimaActualizacion = Convert.ToDateTime(dt.Rows[i]["UltimaActualizacion"]).ToString("yyyy-MM-dd");
							}
							catch { }
						}

						//Cálculo de valor unitario
						if (indiceMoneda == 1)
						{
							//Nacional
							va = valorAdq;
							// For index 1 the acquisition value is the national amount and vam is
							// that amount times the exchange rate, e.g. 1000 * 20 = 20000.
							vam = va * tipoCambio;

							if (otrosCargosFijos > 0)
							{
								if (tipoCambio > 0)
								{
									// Dividing by the rate only happens when it is positive; with
									// a zero rate the stored Mn value is kept unchanged.
									otrosCargosFijosMn = otrosCargosFijos / tipoCambio;
								}

								otrosCargosFijosMe = 0;
							}
						}
						else
						{
							//Extranjera
							vame = valorAdq;
							// For any other index the value is the foreign amount; va stays 0 and
							// vam is vame times the rate.
							vam = vame * tipoCambio;

							if (otrosCargosFijos > 0)
							{
								if (tipoCambio > 0)
								{
									otrosCargosFijosMe = otrosCargosFijos / tipoCambio;
								}

								otrosCargosFijosMn = 0;
							}
						}

						//Cálculo de otrosCargosFijos en caso de ser pesos o dólares
						if (otrosCargosFijos <= 0)
						{
							// When no total was stored it is rebuilt from both parts at the same
							// rate, e.g. Mn 100, Me 5, rate 20 gives 2000 + 100 = 2100.
							otrosCargosFijos = (otrosCargosFijosMn * tipoCambio) + (otrosCargosFijosMe * tipoCambio);
						}

						//Se obtiene NaturalezaDeRecursoId del tipo "Equipo"
						int naturalezaEquipoId = 0;
						// This lookup runs once per equipment row even though its result does not
						// depend on the row.
						DataTable dtNatEquipo = ObtenerDT("SELECT NaturalezaDeRecursoId FROM NaturalezaDeRecurso WHERE TipoRecurso = 4");
						if (dtNatEquipo != null)
						{
							// An empty result throws here, since the null check does not cover
							// zero rows.
							naturalezaEquipoId = Convert.ToInt32(dtNatEquipo.Rows[0]["NaturalezaDeRecursoId"]);
						}

						// Decimals and the date are formatted with the invariant culture and the
						// date set as ymd so the literal parses the same on any server locale;
						// clave and description are passed as parameters.
						EjecutaSQL(string.Format(CultureInfo.InvariantCulture, "SET DATEFORMAT ymd; INSERT INTO Recurso (RecursoId, Clave, CostoBase, CostoMonedaNacional, CostoMonedaExtranjera, CostoUnitario, CostoUnitarioMn, CostoUnitarioMe, Descripcion, UltimaActualizacion, NaturalezaDeREcursoId, UnidadMedida, Composicion, TipoRecurso) VALUES ({0},@clave,{1},{2},{3},{4},{5},{6},@descripcion,'{7}', {8},'pieza',1,4)", hiLoValue, vam, va, vame, vam, va, vame, ultimaActualizacion, naturalezaEquipoId),
							new SqlParameter("@clave", clave), new SqlParameter("@descripcion", descripcion));
						EjecutaSQL(string.Format(CultureInfo.InvariantCulture, "INSERT INTO Equipo (RecursoId, Propietario, Origen) VALUES ({0},1,1)", hiLoValue));
						// The link to the new supply is written last, so an equipment row counts
						// as processed only after its Recurso and Equipo rows exist.
						EjecutaSQL(string.Format(CultureInfo.InvariantCulture, "UPDATE CostoHorario SET InsumoValorDeAdquisicionId = {0}, OtrosCargosFijos = {1}, OtrosCargosFijosMn = {2}, OtrosCargosFijosMe = {3} WHERE RecursoId = {4}", hiLoValue, otrosCargosFijos, otrosCargosFijosMn, otrosCargosFijosMe, recursoId));

						// The id advances only when a supply was created, keeping the sequence
						// free of gaps.
						hiLoValue = hiLoValue + 1;
					}
				}
			}
		}

		/// <summary>
		/// Obtiene la tabla con los querys indicados
		/// </summary>
		/// <param name="query">Query que obtendra la información de la BD</param>
		/// <param name="parametros">Parámetros del query</param>
		/// <returns></returns>
		private DataTable ObtenerDT(string query, params SqlParameter[] parametros)
		{
			// Shared by all reads here; it throws on SQL errors and never returns null, so the
			// callers' null checks never fire.
			SqlCommand cmd = new SqlCommand(query, this.connection);
			cmd.Parameters.AddRange(parametros);
			DataTable dt = new DataTable();
			SqlDataAdapter sda = new SqlDataAdapter(cmd);
			sda.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Obtiene la clave valida para el insumo que se creara
		/// si existe una clave igual se agrega un -VA al final de la clave en caso de existir otra
		/// se agrega al final VA1, si vuelve a existir se agrega VA2....
		/// </summary>
		/// <param name="claveRecuro">Clave inicial del insumo</param>
		/// <returns>La clave valida que se usara</returns>
		private string ObtenerClaveValida(string claveRecuro)
		{
			string clave = claveRecuro;
			// 22 characters plus "-VA" gives a key of at most 25 characters.
			int tamKey = 22;

			if (claveRecuro.Length > 22)
			{
				clave = claveRecuro.Substring(0, tamKey) + "-VA";
			}
			else
			{
				clave = claveRecuro + "-VA";
			}

			DataTable dt = ObtenerDT("SELECT Clave FROM Recurso WHERE Clave = @clave", new SqlParameter("@clave", clave));
			if (dt != null && dt.Rows.Count > 0)
			{
				// Numbered keys lose one more base character to make room for the digit, e.g. 21 +
				// "-VA" + "1" = 25.
				tamKey = tamKey - 1;

				for (int i = 1; i < 100000; i++)
				{
					if (claveRecuro.Length > tamKey)
					{
						clave = claveRecuro.Substring(0, tamKey) + "-VA" + i.ToString();
					}
					else
					{
						clave = claveRecuro + "-VA" + i.ToString();
					}

					dt = null;
					dt = ObtenerDT("SELECT Clave FROM Recurso WHERE Clave = @clave", new SqlParameter("@clave", clave));
					// A free key longer than 25 is rejected, so keys returned from the numbered
					// loop stay within 25 characters.
					if ((dt == null || dt.Rows.Count == 0) && clave.Length <= 25)
					{
						//Sal si la busqueda no encontro nada, en caso contrario continúa iterando
						break;
					}
					else if (clave.Length > 25)
					{
						// When the suffix grows (VA10, VA100...) the base is cut by one more
						// character and the same number is retried.
						tamKey = tamKey - 1;
						i = i - 1;
					}
				}
			}
			// If all 99999 numbers are taken the last candidate is returned even though it already
			// exists.
			return clave;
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

			// The procedure hands back the next hi value through this output parameter, read by
			// index 0 below.
			cmd.Parameters.Add("@nextHi", SqlDbType.Int).Direction = ParameterDirection.Output;
			cmd.ExecuteNonQuery();

			return (int)cmd.Parameters[0].Value;
		}

		/// <summary>
		/// Ejecuta la sentencia SQL en la BD indicada en connection
		/// </summary>
		/// <param name="sqlQuery">Sentencia SQL a ejecutar</param>
		/// <param name="parametros">Parámetros de la sentencia</param>
		private void EjecutaSQL(string sqlQuery, params SqlParameter[] parametros)
		{
			SqlCommand command = new SqlCommand(sqlQuery, this.connection);
			command.Parameters.AddRange(parametros);
			command.ExecuteNonQuery();
		}
	}
}
