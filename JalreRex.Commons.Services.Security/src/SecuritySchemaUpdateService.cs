using System;
using System.Data;

namespace JalreRex.Commons.Services.Security
{
    /// <summary>
    /// Brings a project database's security storage up to date before its security service is
    /// built: the ProtectionSchema table (one serialized schema and its version per entity, as the
    /// ProtectionSchema mapping class holds them) is created when the database lacks it.
    /// </summary>
    public class SecuritySchemaUpdateService
    {
        public void Execute(IDbConnection connection, int projectId, string name, string documentTypeId)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'ProtectionSchema'";
                if (Convert.ToInt32(command.ExecuteScalar()) > 0)
                {
                    return;
                }
                command.CommandText = "CREATE TABLE ProtectionSchema (EntityId int NOT NULL PRIMARY KEY, SecuritySchema varbinary(max) NULL, Version smallint NOT NULL)";
                command.ExecuteNonQuery();
            }
        }
    }
}
