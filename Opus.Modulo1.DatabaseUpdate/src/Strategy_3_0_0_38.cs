/*
 * Writes the Base64 text of the FSRIndirectos resource into DocFSRIndirectos on every
 * ProyectoPropuesta row, after the base update step.
 */
using System.Data.SqlClient;
using Opus.BusinessDomain.Properties;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_38 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            var str = System.Convert.ToBase64String(Resources.FSRIndirectos);
            var sqlScmd = new SqlCommand(string.Format("UPDATE ProyectoPropuesta SET DocFSRIndirectos = '" + str + "'"), connection);
            sqlScmd.ExecuteNonQuery();
        }
    }
}
