/*
 * Copies fourteen pairs of waiting and inactive percentages from ConfiguracionFactorEquipoCH into
 * every row of CostoHorario as one step of a versioned database update. Update runs
 * UpdateCostosHorario first and only then hands off to the inherited Update. UpdateCostosHorario
 * asks ObtenerCommand for a ready UPDATE command. ObtenerCommand reads the configuration rows
 * through ObtenerDT, gathers them in a Factores value and binds them as parameters. All database
 * work goes through the inherited connection field, which must be closed when UpdateCostosHorario
 * starts, because it is opened explicitly after the read.
 */
using System.Data;
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Update step for version 3.0.0.78. Its only own work is the cost-per-hour factor copy.
    /// Everything else is left to ModuloUnoUpdateStrategy.
    /// </summary>
    public class Strategy_3_0_0_78 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// The version argument is not used here and is only passed on to the base implementation.
        /// </summary>
        public override void Update(string version)
        {

            
            // Runs before base.Update, so if reading the factors or executing the UPDATE throws,
            // the inherited update logic is never reached for this version.
            this.UpdateCostosHorario();

            // Called only after the CostoHorario rows already hold the new percentages.
            base.Update(version);

        }

        #region cargar en costo horario los factores 

        /// <summary>
        /// Builds the command first and opens the connection afterwards. The order matters because
        /// ObtenerDT fills its table through a SqlDataAdapter, which opens and closes a closed
        /// connection by itself. Opening here first would leave the adapter working on an open
        /// connection, and calling Open on an already open connection throws
        /// InvalidOperationException.
        /// </summary>
        private void UpdateCostosHorario()
        {
            // The SELECT inside ObtenerCommand has already run and the connection is back in its
            // closed state by the time this returns.
            SqlCommand command = this.ObtenerCommand();
            this.connection.Open();
            // The statement has no WHERE clause, so the result is the count of all CostoHorario
            // rows, each now holding the same 28 values. The return value is discarded.
            command.ExecuteNonQuery();
            this.connection.Close();

        }
        /// <summary>
        /// Turns the ordered configuration rows into one parameterised UPDATE against
        /// this.connection. The SQL text uses 28 named placeholders, two per factor for 14 factors,
        /// and each gets exactly one AddWithValue below. Renaming a column or parameter therefore
        /// has to be done in both places.
        /// </summary>
        private SqlCommand ObtenerCommand()
        {
            // A struct built with new starts with every decimal at 0. Any factor whose row
            // position is not reached keeps 0 and is written to CostoHorario as 0.
            Factores factores = new Factores();

            // ORDER BY is what makes the position mapping in the loop stable. With ids such as 1,
            // 2 and 5, the row with id 5 still lands at index 2 and fills the insurance pair, so a
            // missing or extra id shifts every later factor by one position.
            DataTable table = this.ObtenerDT("SELECT FactorEquipoCHId, PorcentajeEnEspera, PorcentajeInactivo FROM ConfiguracionFactorEquipoCH ORDER BY FactorEquipoCHId", "Factores");

            // An empty table skips the loop entirely, and the UPDATE then sets all 28 columns to
            // 0.
            for (int i = 0; i < table.Rows.Count; i++)
            {

                // The position of each row, not the FactorEquipoCHId value, decides which factor
                // it fills. Row 0 goes to depreciation, row 1 to investment, and so on up to row
                // 13 for operation. The query orders the rows by FactorEquipoCHId to keep that
                // sequence.
                switch (i)
                {

                    #region case

                    // Each cast to decimal unboxes the cell value directly. A DBNull cell or a
                    // column of another numeric type throws InvalidCastException here, before any
                    // UPDATE is built. Example: row 0 with PorcentajeEnEspera 0.50 and
                    // PorcentajeInactivo 0.25 gives depreciation values of 0.50 and 0.25.
                    case 0:
                        factores.PorcentajeDeDepreciacionEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeDepreciacionInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 1:
                        factores.PorcentajeDeInversionEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeInversionInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 2:
                        factores.PorcentajeDeSeguroEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeSeguroInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 3:
                        factores.PorcentajeDeMantenimientoEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeMantenimientoInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 4:
                        factores.PorcentajeDeAlmacenamientoEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeAlmacenamientoInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 5:
                        factores.PorcentajeDeOtrosCargosFijosEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeOtrosCargosFijosInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 6:
                        factores.PorcentajeDeCombustibleEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeCombustibleInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 7:
                        factores.PorcentajeDeLubricanteEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeLubricanteInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 8:
                        factores.PorcentajeDeLlantasEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeLlantasInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 9:
                        factores.PorcentajeDePiezasEspecialesEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDePiezasEspecialesInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 10:
                        factores.PorcentajeDeCapacidadInstaladaEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeCapacidadInstaladaInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 11:
                        factores.PorcentajeDeOtrosConsumosEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeOtrosConsumosInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    case 12:
                        factores.PorcentajeDeOtrasFuentesDeEnergiaEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeOtrasFuentesDeEnergiaInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;
                    // Index 13 is the last mapped position. Because the switch has no default
                    // branch, rows at index 14 or later are read into the table but contribute
                    // nothing.
                    case 13:
                        factores.PorcentajeDeOperacionEnEspera = (decimal)table.Rows[i]["PorcentajeEnEspera"];
                        factores.PorcentajeDeOperacionInactivo = (decimal)table.Rows[i]["PorcentajeInactivo"];
                        break;




                    #endregion



                }

            }

            //Empieza a cargar los valores en el commando
            SqlCommand command = new SqlCommand("UPDATE CostoHorario SET PorcentajeDeDepreciacionEnEspera = @PorcentajeDeDepreciacionEnEspera, " +
                "PorcentajeDeDepreciacionInactivo = @PorcentajeDeDepreciacionInactivo, " +
                "PorcentajeDeInversionEnEspera = @PorcentajeDeInversionEnEspera, " +
                "PorcentajeDeInversionInactivo = @PorcentajeDeInversionInactivo, " +
                "PorcentajeDeSeguroEnEspera = @PorcentajeDeSeguroEnEspera, " +
                "PorcentajeDeSeguroInactivo = @PorcentajeDeSeguroInactivo, " +
                "PorcentajeDeMantenimientoEnEspera = @PorcentajeDeMantenimientoEnEspera, " +
                "PorcentajeDeMantenimientoInactivo = @PorcentajeDeMantenimientoInactivo, " +
                "PorcentajeDeAlmacenamientoEnEspera = @PorcentajeDeAlmacenamientoEnEspera, " +
                "PorcentajeDeAlmacenamientoInactivo = @PorcentajeDeAlmacenamientoInactivo, " +
                "PorcentajeDeOtrosCargosFijosEnEspera = @PorcentajeDeOtrosCargosFijosEnEspera, " +
                "PorcentajeDeOtrosCargosFijosInactivo = @PorcentajeDeOtrosCargosFijosInactivo, " +
                "PorcentajeDeCombustibleEnEspera = @PorcentajeDeCombustibleEnEspera, " +
                "PorcentajeDeCombustibleInactivo = @PorcentajeDeCombustibleInactivo, " +
                "PorcentajeDeLubricanteEnEspera = @PorcentajeDeLubricanteEnEspera, " +
                "PorcentajeDeLubricanteInactivo = @PorcentajeDeLubricanteInactivo, " +
                "PorcentajeDeLlantasEnEspera = @PorcentajeDeLlantasEnEspera, " +
                "PorcentajeDeLlantasInactivo = @PorcentajeDeLlantasInactivo, " +
                "PorcentajeDePiezasEspecialesEnEspera = @PorcentajeDePiezasEspecialesEnEspera, " +
                "PorcentajeDePiezasEspecialesInactivo = @PorcentajeDePiezasEspecialesInactivo, " +
                "PorcentajeDeCapacidadInstaladaEnEspera = @PorcentajeDeCapacidadInstaladaEnEspera, " +
                "PorcentajeDeCapacidadInstaladaInactivo = @PorcentajeDeCapacidadInstaladaInactivo, " +
                "PorcentajeDeOtrosConsumosEnEspera = @PorcentajeDeOtrosConsumosEnEspera, " +
                "PorcentajeDeOtrosConsumosInactivo = @PorcentajeDeOtrosConsumosInactivo, " +
                "PorcentajeDeOtrasFuentesDeEnergiaEnEspera = @PorcentajeDeOtrasFuentesDeEnergiaEnEspera, " +
                "PorcentajeDeOtrasFuentesDeEnergiaInactivo = @PorcentajeDeOtrasFuentesDeEnergiaInactivo, " +
                "PorcentajeDeOperacionEnEspera = @PorcentajeDeOperacionEnEspera, " +
                "PorcentajeDeOperacionInactivo = @PorcentajeDeOperacionInactivo", this.connection);

            // AddWithValue infers SqlDbType.Decimal from each decimal property, so precision and
            // scale follow the value passed rather than a declared column type.
            command.Parameters.AddWithValue("@PorcentajeDeDepreciacionEnEspera", factores.PorcentajeDeDepreciacionEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeDepreciacionInactivo", factores.PorcentajeDeDepreciacionInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeInversionEnEspera", factores.PorcentajeDeInversionEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeInversionInactivo", factores.PorcentajeDeInversionInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeSeguroEnEspera", factores.PorcentajeDeSeguroEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeSeguroInactivo", factores.PorcentajeDeSeguroInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeMantenimientoEnEspera", factores.PorcentajeDeMantenimientoEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeMantenimientoInactivo", factores.PorcentajeDeMantenimientoInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeAlmacenamientoEnEspera", factores.PorcentajeDeAlmacenamientoEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeAlmacenamientoInactivo", factores.PorcentajeDeAlmacenamientoInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeOtrosCargosFijosEnEspera", factores.PorcentajeDeOtrosCargosFijosEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeOtrosCargosFijosInactivo", factores.PorcentajeDeOtrosCargosFijosInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeCombustibleEnEspera", factores.PorcentajeDeCombustibleEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeCombustibleInactivo", factores.PorcentajeDeCombustibleInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeLubricanteEnEspera", factores.PorcentajeDeLubricanteEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeLubricanteInactivo", factores.PorcentajeDeLubricanteInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeLlantasEnEspera", factores.PorcentajeDeLlantasEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeLlantasInactivo", factores.PorcentajeDeLlantasInactivo);
            command.Parameters.AddWithValue("@PorcentajeDePiezasEspecialesEnEspera", factores.PorcentajeDePiezasEspecialesEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDePiezasEspecialesInactivo", factores.PorcentajeDePiezasEspecialesInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeCapacidadInstaladaEnEspera", factores.PorcentajeDeCapacidadInstaladaEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeCapacidadInstaladaInactivo", factores.PorcentajeDeCapacidadInstaladaInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeOtrosConsumosEnEspera", factores.PorcentajeDeOtrosConsumosEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeOtrosConsumosInactivo", factores.PorcentajeDeOtrosConsumosInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeOtrasFuentesDeEnergiaEnEspera", factores.PorcentajeDeOtrasFuentesDeEnergiaEnEspera);
            command.Parameters.AddWithValue("@PorcentajeDeOtrasFuentesDeEnergiaInactivo", factores.PorcentajeDeOtrasFuentesDeEnergiaInactivo);
            command.Parameters.AddWithValue("@PorcentajeDeOperacionEnEspera", factores.PorcentajeDeOperacionEnEspera);
            // Parameter order does not have to match the SET order, since SqlClient binds by name,
            // but every placeholder in the SQL text needs a parameter here or execution fails.
            command.Parameters.AddWithValue("@PorcentajeDeOperacionInactivo", factores.PorcentajeDeOperacionInactivo);




            // The command is returned unexecuted and still tied to this.connection. The caller is
            // responsible for opening the connection before ExecuteNonQuery.
            return command;

        }
        /// <summary>
        /// Runs an arbitrary SELECT on this.connection and returns the rows in a DataTable carrying
        /// the given name. The name is only the table's label and does not affect the query.
        /// </summary>
        private DataTable ObtenerDT(string query, string name)
        {
            // Shares the inherited connection, so the connection's state when this runs decides
            // whether the adapter opens it.
            SqlCommand command = new SqlCommand(query, this.connection);

            DataTable toReturn = new DataTable(name);

            // Only the command passed in is used as the adapter's select command. No insert,
            // update or delete commands are configured, as the table is only read.
            SqlDataAdapter adatper = new SqlDataAdapter(command);

            // Fill creates the columns from the result set's schema and adds one DataRow per
            // result row. An empty result leaves a table with columns and zero rows, not an
            // exception.
            adatper.Fill(toReturn);

            return toReturn;

        }

        #endregion

        #region struc

        /// <summary>
        /// Private value type that carries the 28 percentages from the read loop to the parameter
        /// binding. It lives only as a local inside ObtenerCommand.
        /// </summary>
        private struct Factores
        {
            /// <summary>
            /// Properties come in pairs per factor: EnEspera is filled from the PorcentajeEnEspera
            /// column and Inactivo from PorcentajeInactivo of the same configuration row.
            /// </summary>
            public decimal PorcentajeDeDepreciacionEnEspera { get; set; }
            public decimal PorcentajeDeDepreciacionInactivo { get; set; }
            public decimal PorcentajeDeInversionEnEspera { get; set; }
            public decimal PorcentajeDeInversionInactivo { get; set; }
            public decimal PorcentajeDeSeguroEnEspera { get; set; }
            public decimal PorcentajeDeSeguroInactivo { get; set; }
            public decimal PorcentajeDeMantenimientoEnEspera { get; set; }
            public decimal PorcentajeDeMantenimientoInactivo { get; set; }
            public decimal PorcentajeDeAlmacenamientoEnEspera { get; set; }
            public decimal PorcentajeDeAlmacenamientoInactivo { get; set; }
            public decimal PorcentajeDeOtrosCargosFijosEnEspera { get; set; }
            public decimal PorcentajeDeOtrosCargosFijosInactivo { get; set; }
            public decimal PorcentajeDeCombustibleEnEspera { get; set; }
            public decimal PorcentajeDeCombustibleInactivo { get; set; }
            public decimal PorcentajeDeLubricanteEnEspera { get; set; }
            public decimal PorcentajeDeLubricanteInactivo { get; set; }
            public decimal PorcentajeDeLlantasEnEspera { get; set; }
            public decimal PorcentajeDeLlantasInactivo { get; set; }
            public decimal PorcentajeDePiezasEspecialesEnEspera { get; set; }
            public decimal PorcentajeDePiezasEspecialesInactivo { get; set; }
            public decimal PorcentajeDeCapacidadInstaladaEnEspera { get; set; }
            public decimal PorcentajeDeCapacidadInstaladaInactivo { get; set; }
            public decimal PorcentajeDeOtrosConsumosEnEspera { get; set; }
            public decimal PorcentajeDeOtrosConsumosInactivo { get; set; }
            public decimal PorcentajeDeOtrasFuentesDeEnergiaEnEspera { get; set; }
            public decimal PorcentajeDeOtrasFuentesDeEnergiaInactivo { get; set; }
            public decimal PorcentajeDeOperacionEnEspera { get; set; }
            public decimal PorcentajeDeOperacionInactivo { get; set; }




        }

        #endregion

        #region constructor
        /// <summary>
        /// Takes no arguments and sets nothing. All database access relies on the connection
        /// inherited from ModuloUnoUpdateStrategy.
        /// </summary>
        public Strategy_3_0_0_78()
        {

        }
        #endregion

    }
}
