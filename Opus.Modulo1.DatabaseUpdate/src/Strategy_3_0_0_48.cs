/*
 * Keeps only the 'Default' FSR template, plus the template tied to the project's selected workbook
 * when that workbook is not 'Predeterminado.xls'. Update reads the template rows and then the
 * workbook name stored in ProyectoPropuesta. It deletes configuration variables before the
 * templates they reference. Every command runs on the inherited connection, which is not opened
 * here.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_48 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            // Rows whose Comentarios is 'Predeterminado.xls' count as system templates. The second
            // query reads every template's name and workbook, so the selected template can be
            // matched by Comentarios.
            DataTable dtPlantillasSistema = ObtenerPlantillasFSR("SELECT * FROM PlantillaFSR WHERE Comentarios = 'Predeterminado.xls'");

            DataTable dtPlantillasEditadas = ObtenerPlantillasFSR("SELECT Nombre, Comentarios FROM PlantillaFSR");

            // Nothing changes unless both queries return at least two rows. With one template or
            // none, the tables are left as they are.
            if (dtPlantillasSistema != null && dtPlantillasSistema.Rows.Count > 1 && dtPlantillasEditadas != null && dtPlantillasEditadas.Rows.Count > 1)
            {

                // This is an empty string when ProyectoPropuesta has no rows or the first row's
                // ManoObraHojaFSR is NULL, and then no template is touched.
                string doc = ObtenerNameDocFSR();
                string nombrePlantilla = string.Empty;

                //El proyecto sí tiene plantilla seleccionada
                if (!string.IsNullOrEmpty(doc))
                {
                    //Eliminamos todas las plantillas, ya que el proyecto tiene seleccionada la del sistema
                    if (doc == "Predeterminado.xls")
                    {
                        // Variables are deleted first because the subquery needs the PlantillaFSR
                        // rows to still exist to find which ids to remove.
                        EjecutaDeleteSimple("DELETE VariablesDeConfiguracionFSR WHERE PlantillaFSRId in (SELECT PlantillaFSRId FROM PlantillaFSR WHERE Nombre <> 'Default')");
                        EjecutaDeleteSimple("DELETE PlantillaFSR WHERE Nombre <> 'Default'");
                    }
                    //El proyecto tiene seleccionada una plantilla editada
                    else
                    {
                        // Scans for the template whose Comentarios equals the selected workbook.
                        // For example, with rows (A, x.xls) and (B, y.xls) and doc 'y.xls', the
                        // loop stops with nombrePlantilla = 'B'. With no match it ends holding the
                        // last row's name.
                        for (int i = 0; i < dtPlantillasEditadas.Rows.Count; i++)
                        {
                            nombrePlantilla = dtPlantillasEditadas.Rows[i][0].ToString();

                            if (doc == dtPlantillasEditadas.Rows[i][1].ToString())
                            {
                                break;
                            }
                        }
                        //Colocar la plantilla editada
                        EjecutaUpdate(doc, nombrePlantilla);

                        //Eliminar todas las plantillas excepto la seleccionada
                        EjecutaDeleteEspecifico("DELETE VariablesDeConfiguracionFSR WHERE PlantillaFSRId in (SELECT PlantillaFSRId FROM PlantillaFSR WHERE Nombre <> 'Default' AND Nombre <> {0})", nombrePlantilla);
                        // Runs after the variables delete for the same reason as in the system
                        // branch. The kept template name is bound as a parameter, not pasted into
                        // the SQL.
                        EjecutaDeleteEspecifico("DELETE PlantillaFSR WHERE Nombre <> 'Default' AND Nombre <> {0}", nombrePlantilla);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first row's ManoObraHojaFSR as text, or an empty string when ExecuteScalar
        /// finds no row.
        /// </summary>
        private String ObtenerNameDocFSR()
        {
            SqlCommand cmd = new SqlCommand("SELECT ManoObraHojaFSR FROM ProyectoPropuesta", connection);
            object doc = cmd.ExecuteScalar();
            if (doc != null)
            {
                return doc.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Fills a new DataTable with the query result. SqlDataAdapter opens and closes the
        /// connection itself only if the connection is closed.
        /// </summary>
        private DataTable ObtenerPlantillasFSR(string query)
        {
            SqlCommand cmd = new SqlCommand(query, connection);
            DataTable table = new DataTable();

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(table);

            return table;
        }

        //INSTRUCCIONES DELETE
        private void EjecutaDeleteSimple(string sqlDelete)
        {
            SqlCommand cmd = new SqlCommand(sqlDelete, connection);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets Comentarios to the workbook name libro on the template named nombrePlantilla. Null
        /// arguments are sent as DBNull.
        /// </summary>
        private void EjecutaUpdate(string libro, string nombrePlantilla)
        {
            SqlCommand command = new SqlCommand(@"UPDATE PlantillaFSR SET Comentarios = @libro WHERE Nombre = @nombrePlantilla", connection);
            command.Parameters.AddWithValue("@libro", (object)libro ?? DBNull.Value);
            command.Parameters.AddWithValue("@nombrePlantilla", (object)nombrePlantilla ?? DBNull.Value);
            command.ExecuteNonQuery();
        }

        //INSTRUCCIONES DELETE ESPECIFICAS
        private void EjecutaDeleteEspecifico(string sqlDelete, string namePlantilla)
        {
            // string.Format puts the parameter name where {0} is, so 'Nombre <> {0}' becomes
            // 'Nombre <> @namePlantilla' and the template name is bound as a value.
            SqlCommand command = new SqlCommand(string.Format(sqlDelete, "@namePlantilla"), connection);
            command.Parameters.AddWithValue("@namePlantilla", (object)namePlantilla ?? DBNull.Value);
            command.ExecuteNonQuery();
        }
    }
}
