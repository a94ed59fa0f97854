/*
 * Rewrites the stored daily, weekly, fortnightly and monthly distributions of each
 * RenglonDePresupuesto row flagged DistribucionesEditadas = 1, after the base update has run. Each
 * row's four byte-encoded dictionaries are decoded and converted by ConvierteDistribucion
 * according to the row type. UpdateDistribuciones then writes them back. decimalesCantidad is the
 * shared state and is set before any row is converted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Opus.BusinessComponents;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_15: ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// Decimal places used when rounding converted quantities; ConvierteDistribucion reads it,
        /// so it must hold its value before rows are converted.
        /// </summary>
        private int decimalesCantidad;

        public Strategy_3_0_0_15()
        {
            this.decimalesCantidad = 2;
        }

        public override void Update(string version)
        {
            base.Update(version);

            this.UpdateDistribucionesEditadas();
        }

        private void UpdateDistribucionesEditadas()
        {
            // Refreshed before the loop because every conversion rounds with it;
            // ObtieneDecimalesCantidad returns 2, the same value the constructor sets.
            this.decimalesCantidad = this.ObtieneDecimalesCantidad();
            var renglonesEditados = this.ObtenerEditados();

            IDictionary<DateTime, decimal> cantidadesDia = new Dictionary<DateTime, decimal>();
            IDictionary<DateTime, decimal> distribucionSemanal = new Dictionary<DateTime, decimal>();
            IDictionary<DateTime, decimal> distribucionQuincenal = new Dictionary<DateTime, decimal>();
            IDictionary<DateTime, decimal> distribucionMensual = new Dictionary<DateTime, decimal>();
            // These locals are shared across iterations, but TryParse assigns 0 whenever a parse
            // fails, so a null or bad cell yields 0 rather than the previous row's value.
            var renglonId = 0;
            decimal precioUnitario = 0;
            decimal totalProgramado = 0;
            decimal cantidadProgramado = 0;
            var tipoRenglon = 0;
            foreach (DataRow row in renglonesEditados.Rows)
            {
                var diarioInBytes = row["CantidadesPorDia"] as byte[];
                var semanalInBytes = row["DistribucionSemanal"] as byte[];
                var quincenalInBytes = row["DistribucionQuincenal"] as byte[];
                var mensualInBytes = row["DistribucionMensual"] as byte[];

                cantidadesDia = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(diarioInBytes);
                distribucionSemanal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(semanalInBytes);
                distribucionQuincenal = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(quincenalInBytes);
                distribucionMensual = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary(mensualInBytes);
                // A missing or unparsable id leaves renglonId at 0, and the later UPDATE then
                // targets RenglonDePresupuestoId = 0.
                int.TryParse(row["RenglonDePresupuestoId"].ToString(),out renglonId);
                decimal.TryParse(row["PrecioUnitario"].ToString(), out precioUnitario);
                decimal.TryParse(row["TotalProgramado"].ToString(), out totalProgramado);
                decimal.TryParse(row["CantidadProgramada"].ToString(), out cantidadProgramado);
                int.TryParse(row["TipoRenglonPresupuesto"].ToString(), out tipoRenglon);

                // All four distributions are converted against the same programmed quantity, so
                // for a type 2 row each one is made to total CantidadProgramada on its own.
                var diario = this.ConvierteDistribucion(cantidadesDia, cantidadProgramado, precioUnitario, tipoRenglon);
                var semanal = this.ConvierteDistribucion(distribucionSemanal, cantidadProgramado, precioUnitario, tipoRenglon);
                var quincenal = this.ConvierteDistribucion(distribucionQuincenal, cantidadProgramado, precioUnitario, tipoRenglon);
                var mensual = this.ConvierteDistribucion(distribucionMensual, cantidadProgramado, precioUnitario, tipoRenglon);

                this.UpdateDistribuciones(renglonId, diario, semanal, quincenal, mensual);
            }
        }

        /// <summary>
        /// Type 1 is returned unchanged. Type 2 amounts are turned into quantities by dividing by
        /// unit price. Any other type is emptied. A type-2 row with a unit price of 0 gets
        /// quantities of 0 before the last entry is adjusted.
        /// </summary>
        private IDictionary<DateTime, decimal> ConvierteDistribucion(IDictionary<DateTime, decimal> distribucion, decimal programado, decimal precioUnitario, int tipoRenglonPresupuesto)
        {
            if (tipoRenglonPresupuesto == 1)
            {
                // The decoded dictionary itself is returned, so it is re-encoded and written back
                // with its values unchanged.
                return distribucion;
            }

            if (tipoRenglonPresupuesto != 2)
            {
                return new Dictionary<DateTime, decimal>();
            }

            IDictionary<DateTime,decimal> resultado = new Dictionary<DateTime, decimal>();
            foreach (var kvp in distribucion)
            {
                // Example: amounts 100 and 200 with a unit price of 30 become 3.33 and 6.67 at 2
                // places; Math.Round without a MidpointRounding argument rounds halves to even.
                resultado.Add(kvp.Key, precioUnitario == 0 ? 0 : Math.Round(kvp.Value/precioUnitario,this.decimalesCantidad));
            }

            // Runs even when the unit price is 0, so the last entry then holds the whole
            // programmed quantity and the others are 0.
            this.CompensarUltimoElemento(resultado, programado);

            return resultado;
        }

        /// <summary>
        /// Replaces the last enumerated entry with whatever makes the entries sum to aAjustar,
        /// absorbing rounding error. Example: 3.33, 3.33, 3.33 with aAjustar 10 leaves 6.66 for the
        /// others and a last entry of 3.34. An empty dictionary is left as is.
        /// </summary>
        public void CompensarUltimoElemento(IDictionary<DateTime, decimal> resultado, decimal aAjustar)
        {
            if (resultado.Count > 0)
            {
                var ultimo = resultado.Last();
                // The entry is removed first so the sum below covers only the other entries;
                // re-adding the same key afterwards stores the compensated value.
                resultado.Remove(ultimo.Key);
                var totalExceptoUltimo = resultado.Sum(x => x.Value);
                var residuo = aAjustar - totalExceptoUltimo;
                // If the other entries already exceed a positive target, the last entry becomes 0
                // instead of negative: aAjustar 5 with others at 6.66 gives 0. With aAjustar of 0
                // or less, a negative residue is kept.
                if (aAjustar > 0 && residuo < 0)
                {
                    residuo = 0;
                }
                resultado.Add(ultimo.Key, residuo);
            }
        }

        private void UpdateDistribuciones(int oid, IDictionary<DateTime, decimal> diario, IDictionary<DateTime, decimal> semanal, IDictionary<DateTime, decimal> quincenal, IDictionary<DateTime, decimal> mensual)
        {
           var diarioInBytes = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(diario);
           var semanalInBytes = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(semanal);
           var quincenalInBytes = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(quincenal);
           var mensualInBytes = ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(mensual);
           
            // Each blob is bound as VarBinary and the row is matched by id; the inherited
            // connection is neither opened nor closed here.
            var update = new SqlCommand("UPDATE RenglonDePresupuesto SET CantidadesPorDia = @diario," +
                " DistribucionSemanal = @semanal, DistribucionQuincenal = @quincenal, DistribucionMensual = @mensual" +
                " WHERE RenglonDePresupuestoId = @oid",connection)
            {
                Parameters = {{"@diario", SqlDbType.VarBinary}}
            };
            update.Parameters["@diario"].Value = diarioInBytes;
            update.Parameters.Add("@semanal", SqlDbType.VarBinary);
            update.Parameters["@semanal"].Value = semanalInBytes;
            update.Parameters.Add("@quincenal", SqlDbType.VarBinary);
            update.Parameters["@quincenal"].Value = quincenalInBytes;
            update.Parameters.Add("@mensual", SqlDbType.VarBinary);
            update.Parameters["@mensual"].Value = mensualInBytes;
            update.Parameters.AddWithValue("@oid", oid);

            update.ExecuteNonQuery();
        }

        private DataTable ObtenerEditados()
        {
            // Fill loads every flagged row into memory before the loop starts issuing updates.
            const string sql = "SELECT RenglonDePresupuestoId,PrecioUnitario, TotalProgramado,CantidadProgramada, TipoRenglonPresupuesto, CantidadesPorDia, DistribucionSemanal" +
                ", DistribucionQuincenal, DistribucionMensual FROM RenglonDePresupuesto WHERE DistribucionesEditadas = 1";
            var dt = new DataTable();
            var adapter = new SqlDataAdapter(new SqlCommand(sql,this.connection));
            adapter.Fill(dt);

            return dt;
        }

        private int ObtieneDecimalesCantidad()
        {
            return 2;
        }
    }
}
