/*
 * Moves each work unit's schedules from the HorariosDeTrabajo table into a binary
 * HorariosDeTrabajo column on UnidadDeTrabajo, then drops the old table. All rows are read and
 * grouped by UnidadTrabajoId into sets of (start, end) pairs. Ids 1 to 7 get an empty set when
 * they have no rows. Each set is serialized with BinaryFormatter and written in a parameterized
 * update. The drop must come after the read, and the connection is closed in a finally block even
 * if a step fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_6_0_0_2 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            try
            {
                UpdateUnidadDeTrabajo();
                DropHorariosDeTrabajo();
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Actualizar unidad de trabajo, agregando horarios
        /// </summary>
        private void UpdateUnidadDeTrabajo()
        {
            var reader = LoadHorariosData();

            Dictionary<int, HashSet<(DateTime, DateTime)>> dictHorarios = new Dictionary<int, HashSet<(DateTime, DateTime)>>();

            while (reader.Read())
            {
                var id = reader.GetInt32(0);
                // A missing start becomes today at midnight and a missing end becomes today at
                // 08:00, so a row with both null yields (today 00:00, today 08:00).
                var horaInicio = !reader.IsDBNull(1) ? reader.GetDateTime(1) : DateTime.Now.Date;
                var horaTermino = !reader.IsDBNull(2) ? reader.GetDateTime(2) : DateTime.Now.Date.AddHours(8);

                if (dictHorarios.ContainsKey(id))
                {
                    // The HashSet drops a pair that repeats for the same unit.
                    dictHorarios[id].Add((horaInicio, horaTermino));
                }
                else
                {
                    dictHorarios.Add(id, new HashSet<(DateTime, DateTime)>() { (horaInicio, horaTermino) });
                }
            }

            reader.Close();

            // The connection is reopened if reading closed it, because the updates below need it
            // open.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // All missing ids share this one empty set, which is only serialized and never
            // modified.
            HashSet<(DateTime, DateTime)> empty = new HashSet<(DateTime, DateTime)>();

            // Units 1 to 7 always receive an update, even with no schedules. If such a unit does
            // not exist, the update affects zero rows.
            for (int i = 1; i <= 7; i++)
            {
                if (!dictHorarios.ContainsKey(i)) dictHorarios.Add(i, empty);
            }

            foreach (var targetId in dictHorarios.Keys)
            {
                byte[] horarios = SerializeSet(dictHorarios[targetId]);

                ExecuteUpdate(targetId, horarios);
            }
        }

        private SqlDataReader LoadHorariosData()
        {
            SqlCommand command = new SqlCommand(string.Format(@"select UnidadTrabajoId, HoraInicio, HoraTermino from HorariosDeTrabajo"), connection);
            return command.ExecuteReader();
        }

        /// <summary>
        /// The stored bytes are in BinaryFormatter format, so whatever reads the column must
        /// deserialize them with BinaryFormatter into this same set type.
        /// </summary>
        private byte[] SerializeSet(HashSet<(DateTime Inicio, DateTime Termino)> horarios)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, horarios);
            return stream.ToArray();
        }

        private void ExecuteUpdate(int id, byte[] horarios)
        {
            SqlCommand command = new SqlCommand(@"update UnidadDeTrabajo set HorariosDeTrabajo = @horarios where UnidadTrabajoID = @id", connection);
            command.Parameters.AddWithValue(@"@horarios", horarios);
            command.Parameters.AddWithValue(@"@id", id);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Elimina la tabla de horarios
        /// </summary>
        private void DropHorariosDeTrabajo()
        {
            // The object_id check makes the drop a no-op when the table is already gone.
            SqlCommand command = new SqlCommand(@"if object_id(N'dbo.HorariosDeTrabajo') is not null begin drop table dbo.HorariosDeTrabajo end", connection);
            command.ExecuteNonQuery();
        }
    }
}
