/*
 * After the base update, makes sure a default FSR category (a `CategoriaFasar` row with
 * `Predeterminado = 1`) holds the FSR workbook stored in `ProyectoPropuesta.DocFSR`. It points
 * each `ManoDeObra` row that uses the FSR sheet at that category, then drops the `DocFSR` column.
 * An existing default category gets its workbook replaced. Otherwise a new category is inserted
 * with a fresh OID, using the factory's default workbook when the project has none. If the import
 * fails, the user sees a message and the assignment and column drop are skipped, so `DocFSR` is
 * kept. All commands use the inherited connection.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos.FSR;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_118 : ModuloUnoUpdateStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(string version)
        {
            base.Update(version);
            var result = ImportarCategoriaFasar();

            // A failed import returns -1 and stops here, leaving `ManoDeObra` and `DocFSR`
            // untouched.
            if (result <= 0)
            {
                return;
            }

            // The category is assigned first. The old column is dropped last, only after its
            // document has been copied into the category.
            AsignarCategoriaEnManoDeObra(result);
            BorrarDocFsrAnterior();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsignarCategoriaEnManoDeObra(int categoriaFasarId)
        {
            // Only labour rows flagged to use the FSR sheet are repointed; other rows keep their
            // category.
            var updateCommand = new SqlCommand(
                "update ManoDeObra set CategoriaFasarId = @fasarId where UtilizarHojaDeFsr = 1", connection);

            updateCommand.Parameters.AddWithValue("@fasarId", categoriaFasarId);

            updateCommand.ExecuteNonQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ImportarCategoriaFasar()
        {
            try
            {
                var categoriaFsrId = ObtenerCategoriaPredeterminadaId();
                var libroFsr = ObtenerDocumentoFsr();

                // A positive id means a default category already exists and only its workbook
                // needs replacing.
                if (categoriaFsrId > 0)
                {
                    RemplazarLibroFsr(libroFsr, categoriaFsrId);
                }
                else
                {
                    // With no default category, a new one is created and its generated OID becomes
                    // the result.
                    categoriaFsrId = CrearCategoriaFasarPredeterminada(libroFsr);
                }

                return categoriaFsrId;
            }
            catch (System.Exception ex)
            {
                // Any exception from the steps above ends up here, including SQL errors rethrown
                // by `ObtenerDocumentoFsr`. The message includes the exception text, and -1
                // signals failure to `Update`.
                XtraMessageBox.Show(
                    "No se pudo inicializar la categoría de FSR predeterminada. \nEs necesario hacerlo manualmente utilizando la opción \"Categorias de FSR\" del menú Herramientas en la vista del catálogo de Mano de obra. \nPara mayores detalles consulte con soporte técnico de OPUS \n" + "Error en: " + ex.Message, System.Windows.Forms.Application.ProductName);

                return -1;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemplazarLibroFsr(byte[] libroFsr, int categoriaPredeterminadaId)
        {
            // With no document (no row, NULL or column already dropped), the category keeps its
            // current workbook.
            if (libroFsr == null)
            {
                return;
            } 

            var updateCommand = new SqlCommand("Update CategoriaFasar set LibroFasar = @libroFsr where CategoriaFasarId = @categoriaFsrId", connection);
            updateCommand.Parameters.AddWithValue("@libroFsr", libroFsr);
            updateCommand.Parameters.AddWithValue("@categoriaFsrId", categoriaPredeterminadaId);

            updateCommand.ExecuteNonQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CrearCategoriaFasarPredeterminada(byte[] libroFsr)
        {
            // The new id is generated on the same connection the insert uses.
            var oid = new GeneradorOid().GenerarNextOid(connection);
            var categoriaFasar = new ProyectoPropuestaFactory().ObtenerCategoriaFasarPredeterminada();

            var updateCommand = new SqlCommand("Insert Into CategoriaFasar (CategoriaFasarId, Nombre, Descripcion, LibroFasar, Predeterminado) Values (@oid, @name, @description, @fasar, @default)", connection);
            updateCommand.Parameters.AddWithValue("@oid", oid);
            updateCommand.Parameters.AddWithValue("@name", categoriaFasar.Nombre);
            updateCommand.Parameters.AddWithValue("@description", categoriaFasar.Descripcion);
            // The project's own document is preferred, and the factory's default workbook is used
            // only when none exists.
            updateCommand.Parameters.AddWithValue("@fasar", libroFsr ?? categoriaFasar.LibroFasar);
            updateCommand.Parameters.AddWithValue("@default", categoriaFasar.Predeterminado);

            updateCommand.ExecuteNonQuery();

            return oid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ObtenerCategoriaPredeterminadaId()
        {
            var selectFasarCommand = new SqlCommand("Select CategoriaFasarId from CategoriaFasar where Predeterminado = 1",
                connection);

            var id = selectFasarCommand.ExecuteScalar();

            // `ExecuteScalar` gives null when no category is marked default, which maps to -1.
            // With several default rows, the first row's id is used.
            return id != null ? (int) id : -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ObtenerDocumentoFsr()
        {
            // `ExecuteScalar` reads `DocFSR` from the first row of `ProyectoPropuesta` only.
            var selectFsrCommand = new SqlCommand("Select DocFSR from ProyectoPropuesta", connection);

            try
            {
                var data = selectFsrCommand.ExecuteScalar();
                // DocFSR is stored as Base64 text. No row, a DBNull or an already dropped column
                // give null; any other failure is thrown so the import does not succeed.
                return data == null || data is DBNull ? null : Convert.FromBase64String((string) data);
            }
            catch (SqlException ex)
            {
                // 207: invalid column name, the column was already dropped.
                if (ex.Number != 207)
                {
                    throw;
                }

                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BorrarDocFsrAnterior()
        {
            try
            {
                // Any failure to drop the column, such as the column already being gone, is
                // ignored, so a rerun does not fail at this step.
                var dropColumnCommand = new SqlCommand("ALTER TABLE ProyectoPropuesta DROP COLUMN DocFSR", connection);
                dropColumnCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                //Nothing to do.
            }
        }
    }
}
