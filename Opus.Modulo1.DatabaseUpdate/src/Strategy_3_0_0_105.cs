/*
 * Recomputes `Rendimiento` and `NoElementos` for every `RecursoComponente` row. It loads all rows,
 * reads the project's decimal count, and derives `Rendimiento` as `NoElementos / Cantidad` at that
 * precision. Each row is then written back with a formatted UPDATE, and `base.Update` runs only
 * afterwards. `ObtenerValores` opens the inherited connection, and the later helpers rely on it
 * staying open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Runtime.CompilerServices;
using JalreRex.Commons.Rounding;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_105 : ModuloUnoUpdateStrategy
    {
        private readonly string selectQuery;

        private readonly string updateQuery;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            var invariantCulture = CultureInfo.InvariantCulture;
            var valores = ObtenerValores(selectQuery);
            int oid=0;
            decimal cantidad = 0;
            decimal rendimiento = 0;
            int noElementos = 0;
            if (valores != null && valores.Rows.Count > 0)
            {

                int decimales = ObtenerDecimales();
                for (int i = 0; i < valores.Rows.Count; i++)
                {
                    // On a parse failure `TryParse` sets `oid` to 0.
                    int.TryParse(valores.Rows[i][0].ToString(), out oid);

                    // A SQL NULL arrives as `DBNull.Value`, not null. Its `ToString` gives an
                    // empty string, `TryParse` fails and the variable becomes 0, so NULL cells
                    // count as zero.
                    if (valores.Rows[i][1] != null)
                    {
                        decimal.TryParse(valores.Rows[i][1].ToString(), out cantidad);
                    }

                    if (valores.Rows[i][2] != null)
                    {
                        decimal.TryParse(valores.Rows[i][2].ToString(), out rendimiento);
                    }

                    if (valores.Rows[i][3] != null)
                    {
                        int.TryParse(valores.Rows[i][3].ToString(), out noElementos);
                    }

                    // The four branches cover every combination, so `Rendimiento` is always
                    // recomputed and `NoElementos` is never written as 0. Example: `Cantidad` 4
                    // and `NoElementos` 2 gives 2 / 4 = 0.5, passed through `Precision` with the
                    // project's decimals.
                    if (cantidad != decimal.Zero && noElementos != 0)
                    {
                        rendimiento =  (noElementos / cantidad).Precision(decimales);
                    }
                    else if (cantidad != decimal.Zero && noElementos == 0)
                    {
                        // Example: `Cantidad` 4 and `NoElementos` 0 becomes `NoElementos` 1 and
                        // `Rendimiento` 1 / 4 = 0.25.
                        noElementos = 1;
                        rendimiento =  (noElementos / cantidad).Precision(decimales);
                    }
                    else if (cantidad == decimal.Zero && noElementos != 0)
                    {
                        // A zero `Cantidad` would divide by zero, so `Rendimiento` is set to 0
                        // instead.
                        rendimiento = 0;
                    }
                    else if (cantidad == decimal.Zero && noElementos == 0)
                    {
                        // Both zero: one element with zero yield.
                        noElementos = 1;
                        rendimiento = 0;
                    }

                    // The invariant culture keeps '.' as the decimal separator in the SQL literal;
                    // 0.25 is written as "0.25" whatever the machine's locale.
                    string command = string.Format(invariantCulture, updateQuery, rendimiento, noElementos, oid);

                    EjecutarQuery(command);
                }
            }

            // The base update runs only after every row has been rewritten.
            base.Update(version);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable ObtenerValores(string query)
        {
            SqlCommand command = new SqlCommand(query, this.connection);
            // Opens the shared connection and leaves it open for `ObtenerDecimales` and
            // `EjecutarQuery`.
            this.connection.Open();
            DataTable data = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            adapter.Fill(data);
            return data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ObtenerDecimales()
        {
            // Four decimals are used when `ProyectoPropuesta` has no row or the column is NULL.
            int decimales = 4;
            string query = string.Concat("SELECT CalculosDecimalesEnCantidadesMatrices FROM ProyectoPropuesta");
            SqlCommand command = new SqlCommand(query, this.connection);
            SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The value is unboxed as a short, matching a smallint column. With several rows,
                // the last one read wins.
                decimal num = (!reader.IsDBNull(0) ? (short) reader.GetValue(0) : 4);
                decimales = Convert.ToInt32(num);
            }

            // The reader must be closed before the update commands run on the same connection,
            // which allows only one open reader.
            reader.Close();
            return decimales;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EjecutarQuery(string query)
        {
            SqlCommand command=new SqlCommand(query,this.connection);
            command.ExecuteNonQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Strategy_3_0_0_105()
        {
            this.selectQuery = "SELECT RecursoComponenteId, Cantidad, Rendimiento, NoElementos FROM RecursoComponente";
            // `{0}` takes `Rendimiento`, `{1}` `NoElementos` and `{2}` the row id.
            this.updateQuery = "UPDATE RecursoComponente SET Rendimiento = {0}, NoElementos = {1} WHERE RecursoComponenteId = {2}";
        }
    }
}
