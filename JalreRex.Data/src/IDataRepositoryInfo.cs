/*
 * Describes one data repository: the server kind and path, the database name, the credentials or
 * integrated security, the last access time and the session id it is tied to. UserPath is
 * read-only.
 */
using System;

namespace JalreRex.Data
{
    /// <summary>
    /// Información de un repositorio de datos
    /// </summary>
    public interface IDataRepositoryInfo
    {
        DataRepositoryType DataRepositoryType { get; set; }

        string Path { get; set; }

        string DataBaseName { get; set; }

        string UserPath { get; }

        DateTime LastAccessDate { get; set; }

        bool IntegratedSecurity { get; set; }

        string UserId { get; set; }

        string Password { get; set; }

        string SessionId { get; set; }
    }
}
