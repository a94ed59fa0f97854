/*
 * Resets the six index columns of each resource used by equipment hourly costs, other consumptions
 * or operations. This happens only when the inherited AplicarActualizacion flag is false after the
 * base update has run. CambiaraTotalDelPresupuesto reports true for any repository.
 */
using System.Data.SqlClient;
using JalreRex.Windows.ProjectSession;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_75 : ModuloUnoUpdateStrategy
    {
        public Strategy_3_0_0_75()
        {

        }

        public override bool CambiaraTotalDelPresupuesto(IDataRepositoryInfo repositoryInfo)
        {
            return true;
        }

        public override void Update(string version)
        {
            base.Update(version);
            if (!AplicarActualizacion)
            {
                LimpiarIndicesEnInsumos();
            }
        }

        private void LimpiarIndicesEnInsumos()
        {
            // SELECT INTO creates #Insumos with column Id from the tire ids, and the later INSERTs
            // append ids from the other sources. Duplicate ids match the same Recurso rows once,
            // and NULL ids match none. The temp table is dropped at the end of the same batch.
            new SqlCommand(@"SELECT DISTINCT LlantasId AS Id 
                            INTO #Insumos 
                            FROM CostoHorario 
                            WHERE LlantasId IS NOT NULL

                            INSERT INTO #Insumos SELECT DISTINCT PiezasEspecialesId FROM CostoHorario 
                            WHERE PiezasEspecialesId IS NOT NULL
                            INSERT INTO #Insumos SELECT DISTINCT CombustibleId FROM CostoHorario WHERE CombustibleId IS NOT NULL
                            INSERT INTO #Insumos SELECT DISTINCT LubricanteId FROM CostoHorario WHERE LubricanteId IS NOT NULL
                            INSERT INTO #Insumos SELECT DISTINCT ConsumoId FROM EquipoOtrosConsumos
                            INSERT INTO #Insumos SELECT DISTINCT OperacionId FROM EquipoOperacion
                            UPDATE Recurso
                            SET Indice1 = 0, Indice2 = 0, Indice3 = 0, Indice4 = 0, Indice5 = 0, Indice6 = 0
                            WHERE RecursoId IN (SELECT Id FROM #Insumos)
                            DROP TABLE #Insumos", connection).ExecuteNonQuery();
        }
	}
}
