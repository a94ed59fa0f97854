/*
 * Immutable snapshot of one LocalDB instance's state, filled value by value from the provider's
 * instance info in SqlLocalDb.GetInfo.
 */
using System;

namespace JalreRex.Infraestructura.Sql
{
    public class LocalInstaceInfo : ILocalInstaceInfo
    {
        /// <summary>
        /// The parameters are positional and several share a type, so their order must match the
        /// call in SqlLocalDb.GetInfo. For example, owner maps to OwnerSid and version maps to
        /// LocalDbVersion.
        /// </summary>
        internal LocalInstaceInfo(bool exists, bool configCorrupt, bool isAutomatic, bool isRunning, bool isShared, DateTime lastStart, Version version,
            string name, string namedPipe, string owner, string sharedName)
        {
            Exists = exists;
            ConfigurationCorrupt = configCorrupt;
            IsAutomatic = isAutomatic;
            IsRunning = isRunning;
            IsShared = isShared;
            // Stored as given. Nothing here converts it to UTC.
            LastStartTimeUtc = lastStart;
            LocalDbVersion = version;
            Name = name;
            NamedPipe = namedPipe;
            OwnerSid = owner;
            SharedName = sharedName;
        }

        public bool Exists { get; }

        public bool ConfigurationCorrupt { get; }

        public bool IsAutomatic { get; }

        public bool IsRunning { get; }

        public bool IsShared { get; }

        public DateTime LastStartTimeUtc { get; }

        public Version LocalDbVersion { get; }

        public string Name { get; }

        public string NamedPipe { get; }

        public string OwnerSid { get; }

        public string SharedName { get; }
    }
}
