/*
 * Moves each scheduled budget line's weekly distribution onto the configured start of week.
 * UpdateDistribucionesSemanales loads the lines with EstaProgramada = 1 and derives a week-start
 * day from the earliest stored distribution. It writes that day to ProyectoPropuesta and reads it
 * back into the inicioDeSemana field. It then rebuilds each line's dictionary from the line's
 * FechaInicio and saves it. The field must be set before
 * EstableceDistribucionSemanalEnDiIncioDeSemana runs, because that method passes it to
 * ServicioFechas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using JalreRex.Commons.Services;
using Opus.BusinessComponents;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_9_0_0_25 : ModuloUnoUpdateStrategy
    {
        private int decimalesCantidad;

        private InicioDeSemana inicioDeSemana;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Strategy_9_0_0_25()
            : base()
        {
            this.decimalesCantidad = 2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            this.UpdateDistribucionesSemanales();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDistribucionesSemanales()
        {
            var programados = this.ObtenerProgramados();
            // EstableceInicioDeSemana writes the setting that the next line reads back, so
            // swapping the two calls would pick up the previous setting.
            EstableceInicioDeSemana(programados);
            this.inicioDeSemana = ObtieneInicioDeSemana();

            IDictionary<DateTime, decimal> distribucion = new Dictionary<DateTime, decimal>();
            int renglonPresupuestoId = 0;
            int tipoProgramado = 0;
            DateTime inicio = DateTime.Now;

            foreach (DataRow row in programados.Rows)
            {
                distribucion = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(row["DistribucionSemanal"] as byte[]);
                // TryParse sets the out value to 0 when parsing fails, so a bad id targets
                // RenglonDePresupuestoId 0 and a bad type counts as type 0.
                int.TryParse(row["RenglonDePresupuestoId"].ToString(), out renglonPresupuestoId);
                int.TryParse(row["TipoRenglonPresupuesto"].ToString(), out tipoProgramado);
                // A null FechaInicio converts to an empty string, so Parse throws and the whole
                // loop stops.
                inicio = DateTime.Parse(row["FechaInicio"].ToString());
                var nuevaDistribucion = EstableceDistribucionSemanalEnDiIncioDeSemana(inicio, distribucion, tipoProgramado);
                                UpdateDistribuciones(renglonPresupuestoId, nuevaDistribucion);
            }
        }

        /// <summary>
        /// Inicio de semana default es domingo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EstableceInicioDeSemana(DataTable programados)
        {
            // With no scheduled rows, the stored setting is left as it was.
            if (programados.Rows.Count <= 0)
                return;
            // DayOfWeek numbers Sunday as 0 through Saturday as 6, which are the codes
            // ObtieneInicioDeSemana maps to Domingo through Sabado. Example: a first key falling
            // on a Monday stores 1, which is read back as Lunes.
            var inicioDeSemana = (int)this.ObtenerInicioDeSemanaEnDistribucionesGuardadas();
            var command = connection.CreateCommand();
            // The statement has no WHERE clause, so every ProyectoPropuesta row gets the value.
            command.CommandText = "UPDATE ProyectoPropuesta SET InicioDeSemana = @is";
            command.Parameters.AddWithValue("@is", inicioDeSemana);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Inicio de semana default es domingo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DayOfWeek ObtenerInicioDeSemanaEnDistribucionesGuardadas()
        {
            // Selects the distribution of a line with the earliest FechaInicio among types below
            // 3; TOP 1 without ORDER BY leaves the choice among ties to the server.
            string commandText = "SELECT TOP 1 rp1.DistribucionSemanal " +
                                     "FROM RenglonDePresupuesto rp1 " +
                                      "WHERE rp1.FechaInicio = (SELECT MIN(rp2.FechaInicio) " +
                                                              "FROM RenglonDePresupuesto rp2 " +
                                                               "WHERE rp2.TipoRenglonPresupuesto < 3) " +
                                      "AND TipoRenglonPresupuesto < 3";

            DataTable newTable = new DataTable();
            var command = new SqlCommand(commandText, this.connection);
            var da = new SqlDataAdapter(command);
            da.Fill(newTable);
            if (newTable.Rows.Count == 0)
                return DayOfWeek.Sunday;
            var firstList = newTable.Rows[0].ItemArray[0] as byte[];
            var distribucion = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(firstList);
            if (distribucion.Count == 0)
                return DayOfWeek.Sunday;
            // The day comes from whichever key the decoded dictionary enumerates first, not from a
            // sorted minimum.
            return distribucion.First().Key.DayOfWeek;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDictionary<DateTime, decimal> EstableceDistribucionSemanalEnDiIncioDeSemana(DateTime fechaInicio, IDictionary<DateTime, decimal> distribucionSemanal, int tipoRenglonPresupuesto)
        {
            // Type 3 lines get an empty dictionary, and that empty dictionary is what gets written
            // back for them.
            if (tipoRenglonPresupuesto == 3)
                return new Dictionary<DateTime, decimal>();
            DateTime semanaGuardar = ServicioFechas.ObtenerSemanaParGuardar(fechaInicio, inicioDeSemana);
            IDictionary<DateTime, decimal> nuevaDistribucionSemanal = new Dictionary<DateTime, decimal>();

            // Values are taken in date order and placed starting at the week of fechaInicio,
            // keeping the number of weeks between each entry and the earliest one.
            DateTime semanaInicial = semanaGuardar;
            DateTime? primeraFecha = null;
            foreach (var item in distribucionSemanal.OrderBy(d => d.Key))
            {
                if (!primeraFecha.HasValue)
                    primeraFecha = item.Key;
                // Example: keys 0, 10 and 14 days after the first one give 0, 1 and 2 whole weeks,
                // because 10/7 is 1 in integer division. Their values therefore land at
                // semanaInicial, semanaInicial + 7 days and semanaInicial + 14 days.
                semanaGuardar = semanaInicial.AddDays(7 * ((item.Key - primeraFecha.Value).Days / 7));
                // Keys always increase by at least seven days, so this check never skips a value
                // in practice.
                if (!nuevaDistribucionSemanal.ContainsKey(semanaGuardar))
                {
                    nuevaDistribucionSemanal.Add(semanaGuardar, item.Value);
                }
            }

            return nuevaDistribucionSemanal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private InicioDeSemana ObtieneInicioDeSemana()
        {
            string result = this.ObtieneInicioDeSemanaDeConfiguracion();
            // Any code outside 0–6 falls through to Domingo, including the empty string that a
            // null setting produces.
            switch (result)
            {
                case "0":
                    return InicioDeSemana.Domingo;
                case "1":
                    return InicioDeSemana.Lunes;
                case "2":
                    return InicioDeSemana.Martes;
                case "3":
                    return InicioDeSemana.Miercoles;
                case "4":
                    return InicioDeSemana.Jueves;
                case "5":
                    return InicioDeSemana.Viernes;
                case "6":
                    return InicioDeSemana.Sabado;
            }

            return InicioDeSemana.Domingo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ObtieneInicioDeSemanaDeConfiguracion()
        {
            string commandText = "SELECT InicioDeSemana FROM ProyectoPropuesta";
            DataTable newTable = new DataTable();
            var da = new SqlDataAdapter(new SqlCommand(commandText, this.connection));
            da.Fill(newTable);
            // Only the first row is read, and an empty table throws here.
            return newTable.Rows[0].ItemArray[0].ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDistribuciones(int oid, IDictionary<DateTime, decimal> semanal)
        {
            var byteSemanal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(semanal);
            var sqlCommand = "UPDATE RenglonDePresupuesto SET DistribucionSemanal = @semanal WHERE RenglonDePresupuestoId = @id";

            // The parameter is declared as VarBinary so the encoded bytes are sent as varbinary.
            SqlCommand command = new SqlCommand(sqlCommand, this.connection)
            {
                Parameters = { { "@semanal", SqlDbType.VarBinary } }
            };

            command.Parameters["@semanal"].Value = byteSemanal;
            command.Parameters.AddWithValue("@id", oid);
            command.ExecuteNonQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable ObtenerProgramados()
        {
            // The loop uses only RenglonDePresupuestoId, TipoRenglonPresupuesto, FechaInicio and
            // DistribucionSemanal from these columns.
            string commandText = "SELECT RenglonDePresupuestoId, PrecioUnitario, TotalProgramado, CantidadProgramada, TipoRenglonPresupuesto, FechaInicio, DistribucionSemanal FROM RenglonDePresupuesto WHERE EstaProgramada = 1";
            DataTable newTable = new DataTable();
            var da = new SqlDataAdapter(new SqlCommand(commandText, this.connection));
            da.Fill(newTable);
            return newTable;
        }
    }
}
