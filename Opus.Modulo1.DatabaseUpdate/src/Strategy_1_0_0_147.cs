/*
 * Rebuilds the Sobrecosto table as a database update step. After the base update, the database
 * name picks the path. The "catalogo universal" database is cleared and refilled with rows from
 * ObtenerSobrecostosSistema. Any other database is handled only while HojaDePresupuesto still has
 * a Sobrecostos column; it is then cleared and refilled with rows from budget sheets and budget
 * lines. Every SQL command uses the inherited connection, and each inserted row takes its id from
 * GeneradorOid.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using JalreRex.DataBaseUpdate;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_1_0_0_147 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// {0} gets one comma-joined list: the new id, the formatted Sobrecosto, then four zeros
        /// for the four Resultado columns.
        /// </summary>
        private const string insertIntoSobrecosto = "Insert into Sobrecosto (SobrecostoId,  Nombre, Descripcion, Tipo, Posicion, HojaDePresupuestoId, Expresion, ValorMn, ValorMe, ValorMo, SumaEnTotal, SeImprime, IngresoDeFinanciamiento, EgresoDeFinanciamiento, ResultadoMn, ResultadoMe, ResultadoMo, ResultadoTotalMo ) Values({0})";
        /// <summary>
        /// Same shape as the sheet template, but rows link through RenglonDePresupuestoId instead
        /// of HojaDePresupuestoId.
        /// </summary>
        private const string insertIntoSobrecostoRenglon = "Insert into Sobrecosto (SobrecostoId, Nombre, Descripcion, Tipo, Posicion, RenglonDePresupuestoId, Expresion, ValorMn, ValorMe, ValorMo, SumaEnTotal, SeImprime, IngresoDeFinanciamiento, EgresoDeFinanciamiento, ResultadoMn, ResultadoMe, ResultadoMo, ResultadoTotalMo ) Values({0})";

        public override void Update(string version)
        {
            base.Update(version);
            // The early return keeps the catalog database off the per-project path.
            if (UpdatingCatalogo())
            {
                UpdateSobrecostosCatalogoGeneral();
                return;
            }
            UpdateSobrecostosObra();
        }

        private void UpdateSobrecostosCatalogoGeneral()
        {
            DeleteSobrecostosTable();
            // A null result leaves the table empty after the delete.
            IList<Sobrecosto> sobrecostos = new SobrecostosUtils().ObtenerSobrecostosSistema();
            if (sobrecostos != null)
            {
                SaveSobrecostosHp(sobrecostos);    
            }
        }

        private void UpdateSobrecostosObra()
        {
            // Rows are deleted only after this check, so a database without the old column keeps
            // its existing Sobrecosto rows.
            if (!CanUpdateSobrecostos())
            {
                return;
            }
            // Clearing first means the table holds only the rows copied in by the two loads below.
            DeleteSobrecostosTable();
            bool updatedSobrecostosHp = UpdateSobrecostosHp();
            bool updatedSobrecostosRenglones = UpdateSobrecostosRenglones();
            // Both helpers return true whenever they finish, so this gate depends on both loads
            // completing without an exception.
            if (updatedSobrecostosHp && updatedSobrecostosRenglones)
            {
                DropColumnsOldSobrecostos();
            }
        }

        private bool UpdatingCatalogo()
        {
            SqlCommand command = new SqlCommand("select db_name()", connection);
            String nombreBd = (String) command.ExecuteScalar();
            // Lowercasing lets "Catalogo Universal" or any other casing match.
            if (nombreBd.ToLower() == "catalogo universal")
            {
                return true;
            }
            return false;
        }

        private bool CanUpdateSobrecostos()
        {
            SqlCommand command = new SqlCommand("select COUNT(name) from sys.columns where object_id = object_id(N'dbo.HojaDePresupuesto') and name = 'Sobrecostos'", connection);
            // COUNT comes back as int. It is 1 while the column exists and 0 once the column is
            // gone.
            int count = (int)command.ExecuteScalar();
            if (count == 1)
            {
                return true;
            }
            return false;
        }

        private void DeleteSobrecostosTable()
        {
            SqlCommand command = new SqlCommand("delete from Sobrecosto", connection);
            command.ExecuteNonQuery();
        } 

        private bool UpdateSobrecostosHp()
        {
            IList<Sobrecosto> sobrecostos = new SobrecostosUtils().ObtenerSobrecostosHp(connection);
            if (sobrecostos != null)
            {
                SaveSobrecostosHp(sobrecostos);    
            }
            return true;
        }

        private bool UpdateSobrecostosRenglones()
        {
            IList<Sobrecosto> sobrecostos = new SobrecostosUtils().ObtenerSobrecostosRenglones(connection);
            if (sobrecostos != null)
            {
                SaveSobrecostosRenglones(sobrecostos);
            }
            return true;
        }

        private void SaveSobrecostosHp(IEnumerable<Sobrecosto> sobrecostos)
        {
            SqlCommand cmd = new SqlCommand("Select HojaDePresupuestoId from HojaDePresupuesto", connection);

            // ExecuteScalar reads only the first row, so every sheet overhead links to that single
            // sheet. With no HojaDePresupuesto rows, the result is null and the cast throws.
            int idHojaDePresupuesto = (int)cmd.ExecuteScalar();
            GeneradorOid generator = new GeneradorOid();
            foreach (var sobrecosto in sobrecostos)
            {
                // A fresh id is drawn per row, so a list of three overheads consumes three ids.
                int idSobrecosto = generator.GenerarNextOid(connection);
                sobrecosto.ParentId = idHojaDePresupuesto;
                string values = String.Format("{0}, {1}, 0, 0, 0, 0", idSobrecosto, sobrecosto);
                cmd = new SqlCommand(String.Format(insertIntoSobrecosto, values), connection);
                // Null text becomes an empty string, because SqlClient does not send a parameter
                // whose value is null.
                cmd.Parameters.AddWithValue("@Nombre", sobrecosto.Nombre ?? String.Empty);
                cmd.Parameters.AddWithValue("@Descripcion", sobrecosto.Descripcion ?? String.Empty);
                cmd.Parameters.AddWithValue("@Expresion", sobrecosto.Expresion ?? String.Empty);
                cmd.ExecuteNonQuery();
            }
        }

        private void SaveSobrecostosRenglones(IEnumerable<Sobrecosto> sobrecostos)
        {
            GeneradorOid generator = new GeneradorOid();
            foreach (var sobrecosto in sobrecostos)
            {
                int idSobrecosto = generator.GenerarNextOid(connection);
                // No sheet lookup happens here, so each row goes in with whatever parent data the
                // loaded object already carries.
                string values = String.Format("{0}, {1}, 0, 0, 0, 0", idSobrecosto, sobrecosto);
                SqlCommand cmd = new SqlCommand(String.Format(insertIntoSobrecostoRenglon, values), connection);
                cmd.Parameters.AddWithValue("@Nombre", sobrecosto.Nombre ?? String.Empty);
                cmd.Parameters.AddWithValue("@Descripcion", sobrecosto.Descripcion ?? String.Empty);
                cmd.Parameters.AddWithValue("@Expresion", sobrecosto.Expresion ?? String.Empty);
                cmd.ExecuteNonQuery();
            }
        }

        private void DropColumnsOldSobrecostos()
        {
            
        }
    }
}
