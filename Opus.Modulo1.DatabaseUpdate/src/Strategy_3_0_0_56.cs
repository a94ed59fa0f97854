/*
 * Regenerates a project's protection string. It reads the ProyectoPropuesta row and checks the
 * stored string against the stored name, then builds a new string from the database name and that
 * check. It saves the string together with Nombre, set to the database name without its extension,
 * and applies the change through a SecurityServicesFactory configured with ProtectionSchema.xml.
 * The connection is opened here and closed in the finally block, even when a step throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using JalreRex.Commons.Services.Security;
using JalreRex.DataBaseUpdate;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Lo que se realiza en esta estrategia es generar la cadena de protección y colocarla en el proyecto de la base con los datos (Nombre, Version, IdentificadorProyecto y DocumentType)
    /// </summary>
    public class Strategy_3_0_0_56 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            connection.Open();
            try
            {
                ProjectInfo projectInfo = obtenProjectInfo();
                var helper = new ProtectionStringHelper();
                // The validity check reads the old Nombre and ProtectionString, so it has to
                // happen before the UPDATE overwrites them.
                string protectionString = helper.CreateProtectionString(connection.Database, helper.IsValidAndProtected(projectInfo.ProtectionString, projectInfo.Nombre, true));
                // For example, "Obra1.mdf" becomes "Obra1"; a name without an extension is left
                // unchanged.
                string databaseName = Path.GetFileNameWithoutExtension(connection.Database);
                EjecutaSqlCommand(string.Format("UPDATE ProyectoPropuesta SET Nombre = '{0}', ProtectionString = '{1}'", EscaparTexto(databaseName), EscaparTexto(protectionString)));

                var securityFactory = new SecurityServicesFactory("ProtectionSchema.xml",
                                                                  "ProyectoPropuesta",
                                                                  "ProyectoPropuestaId");
                // The security parameters use the full connection.Database as the name, not the
                // trimmed one written to Nombre.
                securityFactory.ChangeProtectionString(GetSecurityParameters(connection.Database, projectInfo.ProjectTypeId, projectInfo.ProjectRootId), protectionString, connection.Database);

                base.Update(version);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Doubles single quotes for a SQL literal: "Casa d'Obra" becomes "Casa d''Obra". Null is
        /// returned as null and then formats as an empty string.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        private SecurityParameters GetSecurityParameters(string databaseName, string documentTypeId, int projectId)
        {
            return new SecurityParameters()
            {
                Connection = connection,
                DocumentTypeId = documentTypeId,
                Name = databaseName,
                ProjectId = projectId
            };
        }

        private ProjectInfo obtenProjectInfo()
        {
            ProjectInfo projectInfo = new ProjectInfo();
            // With several rows the last row's values win; with none the defaults remain: id 0 and
            // null strings.
            SqlCommand sqlCommand = new SqlCommand("select p.ProyectoPropuestaId, p.Nombre, p.ProtectionString, p.ProjectTypeId from ProyectoPropuesta p", connection, transaction);
            SqlDataReader dataReader = sqlCommand.ExecuteReader();
            while (dataReader.Read())
            {
                projectInfo.ProjectRootId = dataReader.IsDBNull(0) ? 0 : (Int32)dataReader.GetValue(0);
                projectInfo.Nombre = dataReader.IsDBNull(1) ? null : (string)dataReader.GetValue(1);
                projectInfo.ProtectionString = dataReader.IsDBNull(2) ? null : (string)dataReader.GetValue(2);
                projectInfo.ProjectTypeId = dataReader.IsDBNull(3) ? null : (string)dataReader.GetValue(3);
            }
            dataReader.Close();
            return projectInfo;
        }

        /// <summary>
        /// Carries the id, name, protection string and project type read from ProyectoPropuesta.
        /// </summary>
        private struct ProjectInfo
        {
            public int ProjectRootId;
            public string Nombre;
            public string ProtectionString;
            public string ProjectTypeId;
        }
    }
}
