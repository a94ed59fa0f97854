/*
 * Renames the FSR sheet file tmpFSR.xls to Predeterminado.xls in ProyectoPropuesta.ManoObraHojaFSR
 * and in ConfiguracionCalculoIndirectos.HojaFSR. Each current name is read with a scalar query and
 * compared exactly, and the UPDATE statements have no WHERE clause, so they change every row of
 * their table.
 */
using System.Data.SqlClient;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_41 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            string DocFSRName = ObtenerNameDocFSR("SELECT ManoObraHojaFSR FROM ProyectoPropuesta");
            // PlantillaFSR comments are renamed only when the project's own sheet name was
            // tmpFSR.xls.
            if (!string.IsNullOrEmpty(DocFSRName) && DocFSRName == "tmpFSR.xls")
            {
                Guardar("ProyectoPropuesta", "ManoObraHojaFSR", "Predeterminado.xls");
                GuardarPlantilla();
            }
            DocFSRName = string.Empty;
            DocFSRName = ObtenerNameDocFSR("SELECT HojaFSR FROM ConfiguracionCalculoIndirectos");
            if (!string.IsNullOrEmpty(DocFSRName) && DocFSRName == "tmpFSR.xls")
            {
                Guardar("ConfiguracionCalculoIndirectos", "HojaFSR", "Predeterminado.xls");
            }
        }

        private string ObtenerNameDocFSR(string QueryFSR)
        {
            object nameTemp = new SqlCommand(QueryFSR, connection)
                            .ExecuteScalar();
            // ExecuteScalar yields null when there are no rows, and DBNull.ToString gives an empty
            // string, so both cases end up as string.Empty and skip the rename.
            if (null != nameTemp)
            {
                return nameTemp.ToString();
            }
            return string.Empty;
        }
        private void Guardar(string table,string property,string name)
        {
            var docFSR = new SqlCommand(string.Format("UPDATE " + table + " SET " + property + " = '" + name + "'"), connection);
            docFSR.ExecuteNonQuery();
        }
        private void GuardarPlantilla()
        {
            var docFSR = new SqlCommand(string.Format("UPDATE PlantillaFSR SET Comentarios = 'Predeterminado.xls' WHERE Comentarios = 'tmpFSR.xls'"), connection);
            docFSR.ExecuteNonQuery();
        }
    }
}
