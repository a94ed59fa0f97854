/*
 * Read-only details of a LocalDB instance: whether it exists, is running, is automatic or shared,
 * its owner, named pipe, LocalDB version and last start time in UTC.
 */
using System;

namespace JalreRex.Infraestructura.Sql
{
    /// <summary>
    /// Datos de una instancia de LocalDB.
    /// </summary>
    public interface ILocalInstaceInfo
    {
        bool Exists { get; }

        bool ConfigurationCorrupt { get; }

        bool IsAutomatic { get; }

        bool IsRunning { get; }

        bool IsShared { get; }

        DateTime LastStartTimeUtc { get; }

        Version LocalDbVersion { get; }

        string Name { get; }

        string NamedPipe { get; }

        string OwnerSid { get; }

        string SharedName { get; }
    }
}
