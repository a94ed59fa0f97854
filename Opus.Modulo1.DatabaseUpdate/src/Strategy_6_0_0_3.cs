using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Copies each work unit's rows from HorariosDeTrabajo into a serialized set stored on
    /// UnidadDeTrabajo, then drops the old table.
    /// </summary>
    public class Strategy_6_0_0_3 : ModuloUnoUpdateStrategy
    {

        private string q_ObtenerUnidadesDeTrabajoIds = "SELECT UnidadDeTrabajoId FROM UnidadDeTrabajo";
        private string q_ObtenerHorariosDeTrabajo = "SELECT HoraInicio, HoraTermino from HorariosDeTrabajo WHERE UnidadDeTrabajoId = @id";
        private string q_UpdateUnidadDeTrabajo = "UPDATE UnidadDeTrabajo set HorariosDeTrabajo = @horarios WHERE UnidadDeTrabajoId = @id";
        private string q_ExisteTabla = "SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'U')";
        private string q_BorraHorariosDeTrabajo = "DROP TABLE HorariosDeTrabajo";


        public override void Update(string version)
        {
            connection.Open();

            try
            {
                // The copy must finish before the drop, because the drop removes the only source
                // of the schedules.
                ProcesarUnidadesDeTrabajo();
                BorraTablaHorariosDeTrabajo();
            }
            finally
            {
                connection.Close();
            }

            base.Update(version);
        }

        private void ProcesarUnidadesDeTrabajo()
        {
            var dtUnidadesDeTrabajo = ObtenerDT(q_ObtenerUnidadesDeTrabajoIds);

            if (dtUnidadesDeTrabajo != null && dtUnidadesDeTrabajo.Rows.Count > 0)
            {
                for (int i = 0; i < dtUnidadesDeTrabajo.Rows.Count; i++)
                {
                    string unidadesDeTrabajoId = dtUnidadesDeTrabajo.Rows[i]["UnidadDeTrabajoId"].ToString();
                    // The set stores each (start, end) pair once, so duplicate schedule rows
                    // collapse into one.
                    HashSet<(DateTime, DateTime)> listaTiempos = new HashSet<(DateTime, DateTime)>();

                    DataTable dtHorariosDeTrabajo = ObtenerDT(q_ObtenerHorariosDeTrabajo, new SqlParameter("@id", unidadesDeTrabajoId));
                    if (dtHorariosDeTrabajo != null && dtHorariosDeTrabajo.Rows.Count > 0)
                    {
                        for (int j = 0; j < dtHorariosDeTrabajo.Rows.Count; j++)
                        {
                            // A null start becomes today at 00:00 and a null end becomes today at
                            // 08:00. A row with both values null therefore becomes today
                            // 00:00–08:00.
                            DateTime horaInicio = dtHorariosDeTrabajo.Rows[j].IsNull("HoraInicio") ? DateTime.Now.Date : Convert.ToDateTime(dtHorariosDeTrabajo.Rows[j]["HoraInicio"]);
                            DateTime horaTermino = dtHorariosDeTrabajo.Rows[j].IsNull("HoraTermino") ? DateTime.Now.Date.AddHours(8) : Convert.ToDateTime(dtHorariosDeTrabajo.Rows[j]["HoraTermino"]);
                            listaTiempos.Add((horaInicio, horaTermino));
                        }
                    }

                    // Units with no schedule rows still get an empty serialized set, not a null
                    // value.
                    var commandBytes = Formatea(listaTiempos);
                    SqlCommand command = new SqlCommand(q_UpdateUnidadDeTrabajo, connection);
                    command.Parameters.AddWithValue("@horarios", commandBytes);
                    command.Parameters.AddWithValue("@id", unidadesDeTrabajoId);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The bytes are in BinaryFormatter format, so readers must deserialize them as the same
        /// HashSet of DateTime pairs.
        /// </summary>
        public static byte[] Formatea(HashSet<(DateTime, DateTime)> x)
        {
            BinaryFormatter bf = new BinaryFormatter();
            var ms = new MemoryStream();
            bf.Serialize(ms, x);
            return ms.ToArray();
        }

        private void BorraTablaHorariosDeTrabajo()
        {
            // The existence check lets this step run again after the table has already been
            // dropped.
            var tablaHorariosDeTrabajo = string.Format(q_ExisteTabla, "HorariosDeTrabajo");
            var dt = ObtenerDT(tablaHorariosDeTrabajo);
            if (dt != null && dt.Rows.Count > 0)
            {
                EjecutaSQL(q_BorraHorariosDeTrabajo);
            }
        }

        private DataTable ObtenerDT(string query, params SqlParameter[] parameters)
        {
            var query1 = new SqlCommand(query, connection);
            query1.Parameters.AddRange(parameters);
            DataTable dataTable = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(query1);
            da.Fill(dataTable);
            return dataTable;
        }

        private void EjecutaSQL(string sqlQuery)
        {
            new SqlCommand(sqlQuery, connection).ExecuteNonQuery();
        }
    }
}
