/*
 * Re-keys the stored weekly distributions of programmed execution-plan rows so they line up with
 * the project's week start, after the base update. It loads every programmed row, takes the
 * weekday of the distribution with the earliest planned start, and writes it to Proyectos as
 * InicioDeSemana. It then reads that setting back into the inicioDeSemana field. Each row's
 * distribution is decoded, rebuilt around the week that holds its planned start, encoded again and
 * saved by id. The setting must be written before it is read, and the field must be set before any
 * rebuild.
 */
using Opus.BusinessComponents;
using JalreRex.Commons.Services;
using JalreRex.DataBaseUpdate;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_9_0_0_18 : BasicUpdateStrategy
    {
        /// <summary>
        /// UpdateDistribucionesSemanales fills this once before its loop, and
        /// EstableceDistribucionSemanalEnDiIncioDeSemana aligns every first key to it.
        /// </summary>
        private InicioDeSemana inicioDeSemana;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            UpdateDistribucionesSemanales();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDistribucionesSemanales()
        {
            DataTable programados = ObtenerProgramados();
            EstableceInicioDeSemana(programados);
            inicioDeSemana = ObtieneInicioDeSemana();
            IDictionary<DateTime, decimal> distribucionSemanal = new Dictionary<DateTime, decimal>();
            int renglonId = 0;
            int tipoRenglon = 0;
            DateTime fechaInicio = DateTime.Now;

            foreach (DataRow row in programados.Rows)
            {
                distribucionSemanal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(row["DistribucionSemanal"] as byte[]);
                // int.TryParse leaves 0 when the text does not parse, so an unreadable Tipo is
                // treated as a row to rebuild, never as type 3.
                int.TryParse(row["Id"].ToString(), out renglonId);
                int.TryParse(row["Tipo"].ToString(), out tipoRenglon);
                fechaInicio = DateTime.Parse(row["InicioPlaneado"].ToString());

                IDictionary<DateTime, decimal> semanal = EstableceDistribucionSemanalEnDiIncioDeSemana(fechaInicio, distribucionSemanal, tipoRenglon);
                UpdateDistribuciones(renglonId, semanal);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EstableceInicioDeSemana(DataTable programados)
        {
            // With no programmed rows, the stored InicioDeSemana is left unchanged, and the later
            // read uses whatever Proyectos already holds.
            if (programados.Rows.Count <= 0)
            {
                return;
            }

            // The cast keeps the numeric weekday, so Monday (1) is stored as 1, which
            // ObtieneInicioDeSemana maps back to Lunes. Every Proyectos row gets the same value.
            InicioDeSemana semana = (InicioDeSemana)ObtenerInicioDeSemanaEnDistribucionesGuardadas();
            SqlCommand updateCommand = connection.CreateCommand();
            updateCommand.CommandText = "UPDATE Proyectos SET InicioDeSemana = @is";
            updateCommand.Parameters.AddWithValue("@is", (int)semana);
            updateCommand.ExecuteNonQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DayOfWeek ObtenerInicioDeSemanaEnDistribucionesGuardadas()
        {
            // Picks the distribution of a programmed row with Tipo 1 or higher whose
            // InicioPlaneado is the earliest. When several rows tie, TOP 1 takes any one of them.
            string query = "SELECT TOP 1 pe1.DistribucionSemanal FROM PlanDeEjecucion pe1 WHERE pe1.InicioPlaneado = (SELECT MIN(pe2.InicioPlaneado) FROM PlanDeEjecucion pe2 WHERE pe2.Tipo >= 1 AND pe2.EstaProgramada = 1) AND pe1.Tipo >= 1 AND pe1.EstaProgramada = 1";
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(query, connection));
            da.Fill(dt);
            if (dt.Rows.Count == 0)
            {
                return DayOfWeek.Sunday;
            }

            IDictionary<DateTime, decimal> distribucionSemanal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(dt.Rows[0].ItemArray[0] as byte[]);

            if (distribucionSemanal.Count == 0)
            {
                return DayOfWeek.Sunday;
            }

            // Uses the weekday of the first key in the dictionary's enumeration order, because no
            // sorting happens here.
            return distribucionSemanal.First().Key.DayOfWeek;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDictionary<DateTime, decimal> EstableceDistribucionSemanalEnDiIncioDeSemana(DateTime fechaInicio,
            IDictionary<DateTime, decimal> distribucionSemanal, int tipoRenglon)
        {
            //Si es una tarea, no se deberia establecer su distribucion.
            if (tipoRenglon == 3)
            {
                // The empty dictionary is still encoded and saved, so type 3 rows end up with an
                // empty distribution.
                return new Dictionary<DateTime, decimal>();
            }

            // The first key becomes the week that holds fechaInicio, aligned to the configured
            // start, and each later key keeps its number of weeks after the earliest old key.
            DateTime date = ServicioFechas.ObtenerSemanaParGuardar(fechaInicio, inicioDeSemana);
            IDictionary<DateTime, decimal> semanal = new Dictionary<DateTime, decimal>();

            // Values are taken in date order, so each old week keeps its distance from the first
            // one and only its date key changes. For example, three weeks starting from a Monday
            // 1st become the 1st, 8th and 15th.
            DateTime primera = distribucionSemanal.Keys.DefaultIfEmpty().Min();
            foreach (KeyValuePair<DateTime, decimal> kv in distribucionSemanal.OrderBy(d => d.Key))
            {
                // Integer division rounds the day gap down to whole weeks. A key 10 days after the
                // earliest gives 10 / 7 = 1, so it lands on date plus 7.
                DateTime semana = date.AddDays(7 * ((kv.Key - primera).Days / 7));
                // When two old keys fall in the same 7-day bucket, only the earlier one's value is
                // kept and the later value is dropped, not added.
                if (!semanal.ContainsKey(semana))
                {
                    semanal.Add(semana, kv.Value);
                }
            }
            return semanal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private InicioDeSemana ObtieneInicioDeSemana()
        {
            string inicioSemana = ObtieneInicioDeSemanaDeConfiguracion();

            // Any value other than 0 to 6 falls back to Domingo, including the empty string from a
            // NULL column.
            switch (inicioSemana)
            {
                case "0": return InicioDeSemana.Domingo;
                case "1": return InicioDeSemana.Lunes;
                case "2": return InicioDeSemana.Martes;
                case "3": return InicioDeSemana.Miercoles;
                case "4": return InicioDeSemana.Jueves;
                case "5": return InicioDeSemana.Viernes;
                case "6": return InicioDeSemana.Sabado;
                default: return InicioDeSemana.Domingo;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ObtieneInicioDeSemanaDeConfiguracion()
        {
            string query = "SELECT InicioDeSemana FROM Proyectos";
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(query, connection));
            da.Fill(dt);
            return dt.Rows[0].ItemArray[0].ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDistribuciones(int oid, IDictionary<DateTime, decimal> semanal)
        {
            var bytes = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(semanal);

            // The parameter is declared as VarBinary before its value is set, so the encoded bytes
            // are sent with that SQL type.
            var command = new SqlCommand(@"UPDATE PlanDeEjecucion SET DistribucionSemanal = @semanal WHERE Id = @id", this.connection)
            {
                Parameters =
                {
                    {
                        "@semanal", SqlDbType.VarBinary
                    }
                }
            };

            command.Parameters["@semanal"].Value = bytes;
            command.Parameters.AddWithValue("@id", oid);
            command.ExecuteNonQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable ObtenerProgramados()
        {
            // Only rows with EstaProgramada = 1 are loaded, so rows that are not programmed keep
            // their stored distribution.
            string query = "SELECT Id, costoPlaneacion, TotalProgramado, CantidadProgramada, Tipo, InicioPlaneado, DistribucionSemanal FROM PlanDeEjecucion WHERE EstaProgramada = 1";
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(query, connection));
            da.Fill(dt);
            return dt;
        }
    }
}
