/*
 * Stores whether the ajustepp2423 adjustment applies (AplicarActualizacion) in ProyectoPropuesta.
 * When it does not apply, it also rounds EquipoOtrosConsumos.CANTIDAD to the project's cost
 * decimals. These statements and base.Update run inside one transaction on a connection opened
 * here, so they commit or roll back together.
 */
using System;
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// Esta Estrategia guarda si el proyecto que se esta actualizando uso el calculo del ajustepp2423 en la base de datos.
    public class Strategy_3_0_0_51 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// Always reports that this update changes the budget total, whatever repository is passed.
        /// </summary>
        public override bool CambiaraTotalDelPresupuesto(JalreRex.Windows.ProjectSession.IDataRepositoryInfo repositoryInfo)
        {
            return true;
        }
        public override void Update(string version)
        {
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();
                try
                {
                    // The flag is written as 1 or 0.
                    EjecutaSqlCommand($"UPDATE ProyectoPropuesta SET CalculosAjustesAplicarAjustepp2423 = {(AplicarActualizacion ? 1 : 0)}");
                    if (!AplicarActualizacion)
                    {
                        int decimalesCostos     = ObtenDecimalesCostos();
                        EjecutaSqlCommand($"UPDATE EquipoOtrosConsumos SET CANTIDAD = ROUND(CANTIDAD,{decimalesCostos})");
                    }
                    base.Update(version);
                    transaction.Commit();
                }
                catch (Exception)
                {
                    // Any failure rolls everything back, including base.Update, and the exception
                    // is rethrown.
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                // Runs after either a commit or a rethrow, so the connection never stays open.
                connection.Close();
            }
        }

        private int ObtenDecimalesCostos()
        {
            int retorno = 4;
            // The command is given the transaction, because SqlClient requires every command on a
            // connection with a pending local transaction to be enlisted in it.
            SqlCommand sqlCommand = new SqlCommand(@"SELECT CalculosDecimalesEnCostos FROM ProyectoPropuesta", connection, transaction);
            SqlDataReader dataReader;
            dataReader = sqlCommand.ExecuteReader();
            while (dataReader.Read())
            {
                // A NULL falls back to 2, but a result with no rows keeps the initial 4.
                retorno = dataReader.IsDBNull(0) ? 2 : (short)dataReader.GetValue(0);
            }
            dataReader.Close();

            return retorno;
        }

    }
}
