/*
 * After the base update, reads resources whose Clave starts with one character in parentheses and,
 * if there are any, shows them in a notification dialog as a table of old key, new key and
 * description. The old key is derived in memory from the current one; this code writes nothing to
 * the database beyond what base.Update does.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using JalreRex.DataBaseUpdate;

namespace Opus.Modulo1.DatabaseUpdate
{
	public class Strategy_1_0_0_145 : ModuloUnoUpdateStrategy
	{
		public override void Update(string version)
		{
			base.Update(version);

			// In LIKE, '_' matches exactly one character, so "(M)CEM-01" matches but "(MX)CEM-01"
			// does not.
			SqlCommand command = new SqlCommand("select Clave, Descripcion from Recurso where Clave like '(_)%'",connection );
			SqlDataReader reader = command.ExecuteReader();
			List<Registro> insumos = new List<Registro>();

			while (reader.Read())
			{
				Registro insumo = new Registro
				{
					Clave = reader.GetString(0), 
					Descripcion = !reader.IsDBNull(1) ? reader.GetString(1) : String.Empty
				};
				insumos.Add(insumo);
			}
			reader.Close();
			// With no matching resources no dialog is shown.
			if (insumos.Count == 0)
			{
				return;
			}

			foreach (Registro insumo in insumos)
			{
				int pos = insumo.Clave.IndexOf(')');
				// Everything after the first ')', so "(M)CEM-01" gives "CEM-01".
				insumo.ClaveAnterior = insumo.Clave.Substring(pos + 1);
			}
			// Two header rows plus one row per resource.
			string[] mensaje = new String[insumos.Count + 2];
			int i = 0;
			mensaje[i++] = "Clave anterior            Clave nueva               Descripción";
			mensaje[i++] = "------------------------- ------------------------- --------------------------------------------------";
			foreach (Registro insumo in insumos)
			{
				mensaje[i++] = insumo.ToString();
			}
			DatabaseUpdateNotification formaMensaje = new DatabaseUpdateNotification();
			formaMensaje.AgregarNotificaciones(mensaje);

			formaMensaje.ShowDialog();
		}

		private class Registro
		{
			private String claveRecurso;
			private String claveAnteriorRecurso;
			private String descripcionRecurso;

			public string Clave
			{
				get { return claveRecurso; }
				set { claveRecurso = value; }
			}

			public string ClaveAnterior
			{
				private get { return claveAnteriorRecurso; }
				set { claveAnteriorRecurso = value; }
			}

			public string Descripcion
			{
				private get { return descripcionRecurso; }
				set { descripcionRecurso = value; }
			}

			public override String ToString()
			{
				// Truncates the description to 50 characters and left-pads the columns to 25, 25
				// and 50 characters, matching the header's dash groups.
				String descripcionLeida = Descripcion.Length > 50 ? Descripcion.Substring(0, 50) : Descripcion;
				return String.Format("{0,-25}", ClaveAnterior) + " " + String.Format("{0,-25}", Clave) + " " + String.Format("{0,-50}", descripcionLeida);
			}
		}
	}
}
