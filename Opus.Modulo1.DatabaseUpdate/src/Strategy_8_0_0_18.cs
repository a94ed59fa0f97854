/*
 * Recomputes stored unit prices in VolumenEstimacion so they agree with the stored amounts. Update
 * first reads the decimals setting from ProyectoPropuesta and then loads every volume row. A row
 * changes when volume times unit price, passed through Precision with that setting, differs from
 * ImporteDeEstimacion. For such a row, SetPrecioUnitario writes amount divided by volume as the
 * new PrecioUnitario.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using JalreRex.Commons.Rounding;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_8_0_0_18 : ModuloUnoUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);

            int decimales = CargarConfigDecimales();
            DataTable volumenes = ObtenerVolumenes();
            for (int i = 0; i < volumenes.Rows.Count; i++)
            {
                // Null columns read as zero; a null id becomes 0, so any update for that row would
                // target VolumenEstimacionId 0.
                int oid = volumenes.Rows[i].IsNull("VolumenEstimacionId") ? 0 : (int)volumenes.Rows[i]["VolumenEstimacionId"];
                decimal vol = volumenes.Rows[i].IsNull("VolumenDeEstimacion") ? 0m : (decimal)volumenes.Rows[i]["VolumenDeEstimacion"];
                decimal punit = volumenes.Rows[i].IsNull("PrecioUnitario") ? 0m : (decimal)volumenes.Rows[i]["PrecioUnitario"];
                decimal importeMost = volumenes.Rows[i].IsNull("ImporteDeEstimacion") ? 0m : (decimal)volumenes.Rows[i]["ImporteDeEstimacion"];

                // The volume test guards the division below, so rows with zero or null volume are
                // never changed.
                if ((vol * punit).Precision(decimales) != importeMost && vol != 0m)
                {
                    // Example: an amount of 10 with a volume of 4 gives a unit price of 2.5; the
                    // quotient is written unrounded.
                    punit = importeMost / vol;
                    SetPrecioUnitario(oid, punit);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CargarConfigDecimales()
        {
            string commandText = "SELECT CalculosDecimalesEnCostos FROM ProyectoPropuesta";
            SqlCommand command = new SqlCommand(commandText, this.connection);
            SqlDataReader reader = command.ExecuteReader();
            // The default of 2 stays when the table has no rows, and a null value also yields 2.
            int calculoDecimales = 2;
            while (reader.Read())
            {
                int aux;

                // Each row read overwrites the result, so with several rows the last one wins; the
                // boxed value must be an Int16 for the cast to succeed.
                if (!reader.IsDBNull(0))
                    aux = (Int16)reader.GetValue(0);
                else
                    aux = 2;

                calculoDecimales = aux;
            }

            // Closing the reader frees the connection for the adapter and update commands that
            // follow on it.
            reader.Close();
            return calculoDecimales;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable ObtenerVolumenes()
        {
            string commandText = "SELECT * FROM VolumenEstimacion";
            SqlCommand command = new SqlCommand(commandText, this.connection);
            DataTable record = new DataTable();
            var da = new SqlDataAdapter(command);
            da.Fill(record);
            return record;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPrecioUnitario(int Id, decimal punit)
        {
            SqlCommand command = new SqlCommand("UPDATE volumenestimacion SET preciounitario = @punit WHERE VolumenEstimacionId = @id", this.connection);
            command.Parameters.AddWithValue("@punit", punit);
            command.Parameters.AddWithValue("@id", Id);
            command.ExecuteNonQuery();
        }
    }
}
