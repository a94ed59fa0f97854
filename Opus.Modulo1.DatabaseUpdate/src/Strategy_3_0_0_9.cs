/*
 * Recalculates equipment data in CostoHorario and then runs the base update. Update first reads
 * the decimal precision settings from ProyectoPropuesta, then loads every CostoHorario row. For
 * each row whose consumption is not generated automatically, it picks an update object by engine
 * code and runs it on a DatosEquipo built from the row. The result is written back by RecursoId.
 * Each database step opens and closes the shared connection itself, so the connection must be
 * closed when Update is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Opus.Modulo1.DatabaseUpdate.Equipo;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_9 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// Rounding precision for quantities, passed to every engine update except the no-engine
        /// one. It stays 0 when ProyectoPropuesta has no rows.
        /// </summary>
        private int precisionCantidades;
        /// <summary>
        /// Rounding precision for factors, passed only to the hydrocarbon and electric updates.
        /// </summary>
        private int precisionFactores;

        public override void Update(string version)
        {
            // Must run before ProcesarEquipos, because the update objects take both precisions
            // when they are constructed there.
            this.CargarConfigDecimales();
            var equipos = this.ObtenerListaDeEquipos();
            // An empty CostoHorario table skips processing, but base.Update still runs.
            if (equipos.Rows.Count > 0)
            {
                this.ProcesarEquipos(equipos);
            }
            base.Update(version);
        }

        private void CargarConfigDecimales()
        {
            SqlCommand cmm = new SqlCommand("SELECT CalculosDecimalesEnFactoresEquipoCH, CalculosDecimalesEnCantidadesMatrices" +
                " FROM ProyectoPropuesta", connection);
            connection.Open();
            SqlDataReader reader = cmm.ExecuteReader();
            // If there are several ProyectoPropuesta rows, the last row read wins. With no rows,
            // both fields stay 0.
            while (reader.Read())
            {
                // Both columns are cast from Int16. A different stored type throws
                // InvalidCastException. Null defaults are 5 decimals for factors and 4 for
                // quantities.
                this.precisionFactores = !reader.IsDBNull(0) ? (Int16)reader.GetValue(0) : 5;
                this.precisionCantidades = !reader.IsDBNull(1) ? (Int16)reader.GetValue(1) : 4;
            }
            connection.Close();
        }

        private DataTable ObtenerListaDeEquipos()
        {
            // Reads all CostoHorario rows with no filter. ProcesarEquipos uses
            // GenerarCantidadesDeConsumo and Motor to choose what to do, and ConvertirDatos maps
            // the value columns.
            SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT RecursoId, GenerarCantidadesDeConsumo" +
                ", ConsumoDeCombustible, ConsumoDeLubricante, ConsumoDeCapacidadInstalada, CapacidadDeCarter," +
                " CapacidadInstaladaPorHora, CoeficienteDeCombustible, CombustiblePorHora, ConsumoEntreCambiosDeAceite," +
                " CantidadDeLubricante, FactorDeLubricante, FactorDeOperacion, FormaDeCalculo, LubricantePorHora" +
                ", MesesTrabajadosPorAnio, Motor, PotenciaNominalEnHp, PotenciaNominalEnKw, PotenciaNominalEnCfm" +
                ", TiempoParaCambioDeAceite, TiempoTrabajadoPorAnio, TipoDeCostoHorario FROM CostoHorario", connection));
            var rows = new DataTable();
            connection.Open();
            // Fill leaves a connection that was already open still open, so the Close on the next
            // line is what releases it.
            adapter.Fill(rows);
            connection.Close();

            return rows;
        }

        private void ProcesarEquipos(DataTable equipos)
        {
            // Rows are converted and saved one at a time. Each save is its own UPDATE, issued
            // before the next row is read.
            foreach (DataRow item in equipos.Rows)
            {
                // Only equipment whose consumption is not generated automatically is recalculated.
                // The other rows are left as they are.
                if (!(bool)item["GenerarCantidadesDeConsumo"])
                {
                    // The Motor codes are 1 and 2 for diesel and gasoline, 3 for electric and 4
                    // for pneumatic. Any other code uses the no-engine update.
                    int motor = (int)item["Motor"];

                    // A new update object is created for each row, so no state carries over
                    // between equipment items.
                    IActualizacionEquipo actualizacion;
                    switch (motor)
                    {
                        case 1:
                        case 2: // diesel y gasolina
                            actualizacion = new ActualizacionMotorHidrocarburos(precisionFactores, precisionCantidades);
                            break;

                        case 3: // eléctrico
                            actualizacion = new ActualizacionMotorElectrico(precisionFactores, precisionCantidades);
                            break;

                        case 4: // neumático
                            // The pneumatic update gets only the quantity precision, with no
                            // factor precision.
                            actualizacion = new ActualizacionMotorNeumatico(precisionCantidades);
                            break;

                        default:
                            actualizacion = new ActualizacionSinMotor();
                            break;
                    }

                    var datos = this.ConvertirDatos(item);
                    // Only the DatosEquipo returned by Ejecutar is saved, and it replaces the copy
                    // built from the row.
                    datos = actualizacion.Ejecutar(datos);
                    this.GuardarEquipo(datos);
                }
            }
        }

        private void GuardarEquipo(DatosEquipo datos)
        {
            // Only these nine columns are written. Consumption values that were read, such as
            // ConsumoDeCombustible or CantidadDeLubricante, keep their stored values.
            var update = new SqlCommand("UPDATE CostoHorario SET CoeficienteDeCombustible = @CoeficienteDeCombustible" +
                ", FactorDeLubricante = @FactorDeLubricante, ConsumoEntreCambiosDeAceite = @ConsumoEntreCambiosDeAceite" +
                ", CapacidadDeCarter = @CapacidadDeCarter, TiempoParaCambioDeAceite = @TiempoParaCambioDeAceite" +
                ", PotenciaNominalEnHp = @PotenciaNominalEnHp, PotenciaNominalEnKw = @PotenciaNominalEnKw" +
                ", PotenciaNominalEnCfm = @PotenciaNominalEnCfm, FactorDeOperacion = @FactorDeOperacion" +
                " WHERE RecursoId = @RecursoId", connection);
            update.Parameters.AddWithValue("@CoeficienteDeCombustible", datos.CoeficienteCombustible);
            // FactorDeLubricante is read into CoeficienteLubricante by ConvertirDatos, and here it
            // is written back from that same property.
            update.Parameters.AddWithValue("@FactorDeLubricante", datos.CoeficienteLubricante);
            update.Parameters.AddWithValue("@ConsumoEntreCambiosDeAceite", datos.ConsumoEntreCambios);
            update.Parameters.AddWithValue("@CapacidadDeCarter", datos.CapacidadCarter);
            update.Parameters.AddWithValue("@TiempoParaCambioDeAceite", datos.TiempoEntreCambios);
            update.Parameters.AddWithValue("@PotenciaNominalEnHp", datos.PotenciaNominalHp);
            update.Parameters.AddWithValue("@PotenciaNominalEnKw", datos.PotenciaNominalKw);
            update.Parameters.AddWithValue("@PotenciaNominalEnCfm", datos.PotenciaNominalCfm);
            update.Parameters.AddWithValue("@FactorDeOperacion", datos.FactorDeOperacion);
            // RecursoId identifies the row. FactorDeOperacion is written back even though it is
            // also part of the input.
            update.Parameters.AddWithValue("@RecursoId", datos.EquipoId);

            connection.Open();
            update.ExecuteNonQuery();
            connection.Close();
        }

        /// <summary>
        /// Some property names differ from their columns: TiempoTrabajadoPorAnio fills
        /// HorasTrabajadasPorAnio, and ConsumoDeCapacidadInstalada fills CapacidadInstalada.
        /// GuardarEquipo writes CoeficienteLubricante back to FactorDeLubricante.
        /// </summary>
        private DatosEquipo ConvertirDatos(DataRow row)
        {
            
            // Direct casts expect non-null columns. A DBNull in any of these fields throws
            // InvalidCastException and stops the whole update.
            return new DatosEquipo
            {
                EquipoId = (int)row["RecursoId"],
                ConsumoCombustible = (decimal)row["ConsumoDeCombustible"],
                PotenciaNominalHp = (decimal)row["PotenciaNominalEnHp"],
                PotenciaNominalKw = (decimal)row["PotenciaNominalEnKw"],
                PotenciaNominalCfm = (decimal)row["PotenciaNominalEnCfm"],
                FactorDeOperacion = (decimal)row["FactorDeOperacion"],
                ConsumoLubricante = (decimal)row["ConsumoDeLubricante"],
                ConsumoEntreCambios = (decimal)row["ConsumoEntreCambiosDeAceite"],
                CapacidadCarter = (decimal)row["CapacidadDeCarter"],
                TiempoEntreCambios = (decimal)row["TiempoParaCambioDeAceite"],
                CantidadLubricante = (decimal)row["CantidadDeLubricante"],
                CoeficienteLubricante = (decimal)row["FactorDeLubricante"],
                MesesTrabajadosPorAnio = (decimal)row["MesesTrabajadosPorAnio"],
                HorasTrabajadasPorAnio = (decimal)row["TiempoTrabajadoPorAnio"],
                CapacidadInstalada = (decimal)row["ConsumoDeCapacidadInstalada"]
            };
        }
    }
}
