/*
 * Repairs warehouse data after the base update in three dependent steps. First it deletes
 * movements whose document type differs from their parent document's. Next it sums each document's
 * amounts again from its remaining movements. Last it rebuilds each stock record's in, out and
 * on-hand quantities from movements of documents with status 1. Deleting first keeps the removed
 * movements out of every total. The local reader and non-query helpers run SQL on the inherited
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using JalreRex.DataBaseUpdate;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_7_0_0_15 : BasicUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            EliminaMovimientosDeBodegaEnDocumentoErroneo();
            RecalculaMontos();
            RecalculaEstadosDeBodega();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EliminaMovimientosDeBodegaEnDocumentoErroneo()
        {
            // Ids are collected first and deleted only after the reader is closed, because the
            // connection cannot run the DELETE commands while the reader is still open.
            List<SqlCommand> sentencias = new List<SqlCommand>();
            string query =
                    @"SELECT m.Id FROM MovimientoDeBodega m INNER JOIN DocumentoDeBodega d ON m.PadreID = d.Id WHERE m.TipoDeDocumento<> d.TipoDeDocumento";
            SqlDataReader sdr = ExecuteReader(query);
            while (sdr.Read())
            {
                int distribucionId = Convert.ToInt32(sdr[0]);
                SqlCommand cmd = new SqlCommand("DELEte MovimientoDeBodega WHERE iD = @id", connection);
                cmd.Parameters.AddWithValue("@id", distribucionId);
                sentencias.Add(cmd);
            }
            sdr.Close();
            sentencias.ForEach(sentencia => sentencia.ExecuteNonQuery());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecalculaMontos()
        {
            // Monto sums ImporteEntrada over the document's movements. MontoPrecioPlaneado sums
            // each movement's quantity times the planned price of its stock record, so 3 units at
            // 10 plus 1 at 5 gives 35. A document with no movements gets NULL in both columns,
            // because SUM over no rows yields NULL; this differs from the ISNULL used for stock.
            var query = @"
                        UPDATE DocumentoDeBodega SET 
	                        Monto = 
		                        (SELECT SUM(ImporteEntrada) FROM MovimientoDeBodega m WHERE m.PadreID = DocumentoDeBodega.id),
	                        MontoPrecioPlaneado = 
		                        (SELECT SUM(m.Cantidad * e.PrecioPlaneacion) 
		                        FROM movimientodebodega m 
		                        INNER JOIN EstadoDeBodega e ON e.Id = m.EstadoDeBodegaId
		                        WHERE m.PadreID = DocumentoDeBodega.id)
                    ";
            ExecuteNonQuery(query);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecalculaEstadosDeBodega()
        {
            // Only documents with EstatusDocumentoBodega 1 are counted. TipoDeDocumento 0 adds to
            // Entradas and 1 adds to Salidas. A stock item with no matching movements gets 0.
            var query = @"
                        UPDATE EstadoDeBodega SET
	                        Entradas = (SELECT ISNULL(SUM(Cantidad), 0) 
				                        FROM MovimientoDeBodega m
				                        INNER JOIN DocumentoDeBodega d ON m.PadreID = d.Id
				                        WHERE m.EstadoDeBodegaId = EstadoDeBodega.Id 
                                              AND m.TipoDeDocumento = 0 
                                              AND d.EstatusDocumentoBodega = 1 ), 
                            Salidas = (SELECT ISNULL(SUM(Cantidad), 0) 
				                        FROM MovimientoDeBodega m
				                        INNER JOIN DocumentoDeBodega d ON m.PadreID = d.Id
				                        WHERE m.EstadoDeBodegaId = EstadoDeBodega.Id 
                                              AND m.TipoDeDocumento = 1 
                                              AND d.EstatusDocumentoBodega = 1)
                    ";
            ExecuteNonQuery(query);
            
            // This has to run after the totals above. For example, 10 in and 4 out gives 6.
            query = "UPDATE EstadoDeBodega SET Existencia = (Entradas - Salidas)";
            ExecuteNonQuery(query);
        }

        /// <summary>
        /// Returns an open reader, and the caller must close it before running any other command on
        /// the connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SqlDataReader ExecuteReader(string cmdText)
        {
            SqlCommand cmd = new SqlCommand(string.Format(cmdText), connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Executes a non returning SQL command
        /// </summary>
        /// <param name="cmdText">The command to run</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteNonQuery(string cmdText)
        {
            // Each call builds a new command on the inherited connection, so the two statements in
            // RecalculaEstadosDeBodega run one after the other in call order.
            SqlCommand cmd = new SqlCommand(string.Format(cmdText), connection);
            cmd.ExecuteNonQuery();
        }
    }
}
