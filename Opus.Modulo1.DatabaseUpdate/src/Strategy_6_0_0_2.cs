using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using Jalrerex.Container;
using System.Data.SqlClient;
using System.Data;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Moves the equipment operation and other consumption rows of each CostoHorario into
    /// RecursoComponente as components of that matrix. It then drops both source tables.
    /// </summary>
    public class Strategy_6_0_0_2 : ModuloUnoUpdateStrategy
    {

        private string q_ObtenerCostoHorarioIds = "SELECT RecursoId FROM CostoHorario";
        /// <summary>
        /// Both tables are read under the column names RecursoId and Cantidad. UNION ALL keeps rows
        /// that are identical in both values, so a repeated consumption with the same quantity is
        /// inserted once per source row.
        /// </summary>
        private string q_ObtenerConsumos_Operacion = "SELECT OperacionId as RecursoId, Cantidad FROM EquipoOperacion WHERE CostoHorarioId = @id UNION ALL SELECT ConsumoId, Cantidad FROM EquipoOtrosConsumos WHERE CostoHorarioId = @id";
        private string q_InsertInMatriz = "INSERT INTO RecursoComponente (RecursoComponenteId, TipoDeComponente, MatrizDeRecursosId, RecursoId, Cantidad) VALUES (@RECURSOCOMPONENTEID, @TIPODECOMPONENTE, @MATRIZDERECURSOSID, @RECURSOID, @CANTIDAD)";
        private string q_ExisteTabla = "SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'U')";
        private string q_DropOperacion = "DROP TABLE EquipoOperacion";
        private string q_DropOtrosConsumos = "DROP TABLE EquipoOtrosConsumos";


        public override void Update(string version)
        {
            try
            {
                connection.Open();
                ProcesarCostosHorario();
                // The drops come after the copy, because the copy reads from these tables.
                LimpiarEquipoOperacion();
                LimpiarEquipoOtrosConsumos();
            }
            finally
            {
                connection.Close();
            }

            base.Update(version);
        }

        private void LimpiarEquipoOtrosConsumos()
        {
            var tablaEquipoOtrosConsumo = string.Format(q_ExisteTabla, "EquipoOtrosConsumos");
            var dt = ObtenerDT(tablaEquipoOtrosConsumo);

            if (dt != null && dt.Rows.Count > 0)
            {
                EjecutaSQL(q_DropOtrosConsumos);
            }
        }

        private void LimpiarEquipoOperacion()
        {
            var tablaEquipoOperacion = string.Format(q_ExisteTabla, "EquipoOperacion");
            var dt = ObtenerDT(tablaEquipoOperacion);

            if (dt != null && dt.Rows.Count > 0)
            {
                EjecutaSQL(q_DropOperacion);
            }
        }

        private void ProcesarCostosHorario()
        {
            var dtCostosHoraioIds = ObtenerDT(q_ObtenerCostoHorarioIds);

            if (dtCostosHoraioIds != null && dtCostosHoraioIds.Rows.Count > 0)
            {
                // One hi value is fetched and then incremented once per inserted row. Example: a
                // hi of 500 with three consumptions gives ids 500, 501 and 502.
                int buffer1 = GetNextHi();
                for (int i = 0; i < dtCostosHoraioIds.Rows.Count; i++)
                {
                    string costoHorarioId = dtCostosHoraioIds.Rows[i]["RecursoId"].ToString();
                    DataTable dtConsumosOperacion = ObtenerDT(q_ObtenerConsumos_Operacion, new SqlParameter("@id", costoHorarioId));
                    if (dtConsumosOperacion != null && dtConsumosOperacion.Rows.Count > 0)
                    {
                        for (int j = 0; j < dtConsumosOperacion.Rows.Count; j++)
                        {
                            object consumoId = dtConsumosOperacion.Rows[j]["RecursoId"];
                            object cantidad = dtConsumosOperacion.Rows[j]["Cantidad"];

                            SqlCommand command = new SqlCommand(q_InsertInMatriz, connection);
                            command.Parameters.AddWithValue("RECURSOCOMPONENTEID", buffer1);
                            // Every migrated row is typed "COMPONENTE", whichever source table it
                            // came from.
                            command.Parameters.AddWithValue("TIPODECOMPONENTE", "COMPONENTE");
                            command.Parameters.AddWithValue("MATRIZDERECURSOSID", costoHorarioId);
                            command.Parameters.AddWithValue("RECURSOID", consumoId);
                            command.Parameters.AddWithValue("CANTIDAD", cantidad);
                            command.ExecuteNonQuery();

                            buffer1++;
                        }
                    }
                }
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

        private int GetNextHi()
        {
            SqlCommand command = new SqlCommand
            {
                Connection = connection,
                CommandText = "sp_GetNextHiLo",
                CommandType = CommandType.StoredProcedure
            };
            command.Parameters.Add("@nextHi", SqlDbType.Int).Direction = ParameterDirection.Output;

            command.ExecuteNonQuery();

            // The output parameter is the only parameter, so index 0 is @nextHi.
            return (int)command.Parameters[0].Value;
        }
    }
}
