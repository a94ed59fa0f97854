/*
 * Rewrites the schedule distributions of PlanDeEjecucion rows flagged as edited, turning amounts
 * into quantities for rows of type 2. Update runs the base update first, then
 * UpdateDistribucionesEditadas, and then shows a message. That method loads the flagged rows and
 * decodes four byte-encoded date-to-value distributions from each one. It passes each distribution
 * through ConvierteDistribucion, encodes the results and writes them back by Id in
 * UpdateDistribuciones. All queries use the inherited connection, and the rounding precision is
 * kept in the decimalesCantidad field, which is set before any conversion runs.
 */
using Opus.BusinessComponents;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    /// <summary>
    /// Converts edited schedule distributions from amounts to quantities for work-unit rows and
    /// tells the user to recalculate.
    /// </summary>
    public class Strategy_5_0_0_9 : BasicUpdateStrategy
    {
        /// <summary>
        /// Decimal places used by ConvierteDistribucion when it rounds converted quantities.
        /// </summary>
        private int decimalesCantidad;

        public Strategy_5_0_0_9()
        {
            // This is only the starting value, because UpdateDistribucionesEditadas sets the field
            // again before converting.
            this.decimalesCantidad = 2;
        }

        public override void Update(string version)
        {
            base.Update(version);
            UpdateDistribucionesEditadas();
            // Shown only after the conversion completes; an exception skips it.
            XtraMessageBox.Show("Debe recalcular la obra luego de abrirla.","OPUS Control integral",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
        }

        private void UpdateDistribucionesEditadas()
        {
            decimalesCantidad = ObtieneDecimalesCantidad();
            // Fill loads every row before the loop starts, so no reader is left open on the
            // connection while the UPDATE commands run.
            var editados = ObtenerEditados();
            IDictionary<DateTime, decimal> diario = new Dictionary<DateTime, decimal>();
            IDictionary<DateTime, decimal> semanal = new Dictionary<DateTime, decimal>();
            IDictionary<DateTime, decimal> quincenal = new Dictionary<DateTime, decimal>();
            IDictionary<DateTime, decimal> mensual = new Dictionary<DateTime, decimal>();

            int oid = 0;
            decimal precioUnitario = 0;
            decimal totalProgramado = 0;
            decimal programado = 0;
            int tipo = 0;

            foreach (DataRow row in editados.Rows)
            {
                // A DBNull column becomes null here through the as cast.
                byte[] bdiario = row["CantidadesPorDia"] as byte[];
                byte[] bsemanal = row["DistribucionSemanal"] as byte[];
                byte[] bquincenal = row["DistribucionQuincenal"] as byte[];
                byte[] bmensual = row["DistribucionMensual"] as byte[];

                diario = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(bdiario);
                semanal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(bsemanal);
                quincenal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(bquincenal);
                mensual = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(bmensual);
                // Columns that fail to parse are left at 0, which later means no conversion or an
                // empty result.
                int.TryParse(row["Id"].ToString(), out oid);
                decimal.TryParse(row["CostoPlaneacion"].ToString(), out precioUnitario);
                decimal.TryParse(row["TotalProgramado"].ToString(), out totalProgramado);
                decimal.TryParse(row["CantidadProgramada"].ToString(), out programado);
                int.TryParse(row["Tipo"].ToString(), out tipo);


                // The same programmed quantity and unit price apply to all four granularities, so
                // each converted distribution is balanced to the same total.
                IDictionary<DateTime, decimal> resultadoDiario = ConvierteDistribucion(diario, programado, precioUnitario, tipo);
                IDictionary<DateTime, decimal> resultadoSemanal = ConvierteDistribucion(semanal, programado, precioUnitario, tipo);
                IDictionary<DateTime, decimal> resultadoQuincenal = ConvierteDistribucion(quincenal, programado, precioUnitario, tipo);
                IDictionary<DateTime, decimal> resultadoMensual = ConvierteDistribucion(mensual, programado, precioUnitario, tipo);
                // All four columns are written back even for type 1 rows, whose distributions come
                // back unchanged.
                UpdateDistribuciones(oid, resultadoDiario, resultadoSemanal, resultadoQuincenal, resultadoMensual);
            }
        }

        /// <summary>
        /// Convierte la distribucion
        /// </summary>
        private IDictionary<DateTime, decimal> ConvierteDistribucion(IDictionary<DateTime, decimal> distribucion, decimal programado, decimal precioUnitario, int tipoRenglonPresupuesto)
        {
            // Type 1 returns the same dictionary. Type 2 divides each value by the unit price. Any
            // other value, including 0 from a failed parse, returns an empty distribution, and
            // that empty distribution replaces the stored one.
            if (tipoRenglonPresupuesto == 1) //Obra contratada, no se convierte ya que son conceptos
                return distribucion;
            else if (tipoRenglonPresupuesto == 2) // UO, Si se convierte los importes a volumenes
            {
                // The result is a new dictionary, so the decoded input is not changed when a
                // conversion happens.
                Dictionary<DateTime, decimal> resultado = new Dictionary<DateTime, decimal>();

                if (precioUnitario == 0) // Sin costo no se puede convertir; se conserva la distribucion
                    return distribucion;

                foreach (var item in distribucion)
                {
                    // A unit price of 0 never reaches this point; that distribution is kept as is.
                    // Example: 1050 / 35 = 30.00.
                    resultado.Add(item.Key, Math.Round(item.Value / precioUnitario, decimalesCantidad));
                }

                // Makes the last period absorb rounding so the total equals the programmed
                // quantity.
                CompensarUltimoElemento(resultado, programado);
                return resultado;
            }
            else
                return new Dictionary<DateTime, decimal>();
        }

        /// <summary>
        /// Verifica y compensa el elemento anterior si hay 
        /// </summary>
        public void CompensarUltimoElemento(IDictionary<DateTime, decimal> resultado, decimal aAjustar)
        {
            // An empty dictionary is left as it is.
            if (resultado.Count > 0)
            {
                // Last() follows dictionary enumeration order, which is not guaranteed to be date
                // order.
                var elemento = resultado.Last();
                // The last entry is taken out so that the sum that follows covers only the other
                // periods.
                resultado.Remove(elemento.Key);

                var sumaActual = resultado.Sum(x => x.Value);
                // Example: converted values 10.33, 10.33 and 10.33 with aAjustar 31 leave a sum of
                // 20.66 for the first two, so the last entry becomes 10.34 and the total is
                // exactly 31.
                var diferencia = aAjustar - sumaActual;

                // A negative remainder is clipped to 0 only when the target is positive, and in
                // that case the total can end up above aAjustar. When aAjustar is 0 or less the
                // difference is kept. For example, other entries that sum to 5 with aAjustar 0
                // give -5.
                if (aAjustar > 0 && diferencia < 0)
                    diferencia = 0;

                // The entry goes back under its original key. Add does not throw here because that
                // key was removed above.
                resultado.Add(elemento.Key, diferencia);
            }
        }


        private void UpdateDistribuciones(int oid, IDictionary<DateTime, decimal> diario, IDictionary<DateTime, decimal> semanal,
                                                           IDictionary<DateTime, decimal> quincenal, IDictionary<DateTime, decimal> mensual)
        {
            byte[] bdiario = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(diario);
            byte[] bsemanal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(semanal);
            byte[] bquincenal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(quincenal);
            byte[] bmensual = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(mensual);

            SqlCommand command = new SqlCommand(
                "UPDATE PlanDeEjecucion SET CantidadesPorDia = @diario, DistribucionSemanal = @semanal, DistribucionQuincenal = @quincenal, DistribucionMensual = @mensual WHERE Id = @id",
                connection)
            { Parameters = { { "@diario", SqlDbType.VarBinary } } };
            command.Parameters["@diario"].Value = bdiario;

            command.Parameters.Add("@semanal", SqlDbType.VarBinary);
            command.Parameters["@semanal"].Value = bsemanal;

            command.Parameters.Add("@quincenal", SqlDbType.VarBinary);
            command.Parameters["@quincenal"].Value = bquincenal;

            command.Parameters.Add("@mensual", SqlDbType.VarBinary);
            command.Parameters["@mensual"].Value = bmensual;

            // The Id picks out the single row that produced these distributions.
            command.Parameters.Add("@id", SqlDbType.Int);
            command.Parameters["@id"].Value = oid;

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Obtiene las distribuciones editadas de la obra abierta 
        /// </summary>
        private DataTable ObtenerEditados()
        {
            // The UPDATE in UpdateDistribuciones does not change DistribucionesEditadas, so the
            // same rows match this filter if the query runs again.
            string query = "SELECT Id,CostoPlaneacion, TotalProgramado,CantidadProgramada, Tipo, " +
                           "CantidadesPorDia, DistribucionSemanal, DistribucionQuincenal, DistribucionMensual " +
                           "FROM PlanDeEjecucion WHERE DistribucionesEditadas = 1";

            DataTable distribuciones = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(query, connection));
            adapter.Fill(distribuciones);

            return distribuciones;
        }

        /// <summary>
        /// The value returned here replaces decimalesCantidad each time
        /// UpdateDistribucionesEditadas starts.
        /// </summary>
        private int ObtieneDecimalesCantidad()
        {
            // Fixed at two decimals for quantities.
            return 2;
        }

    }
}
