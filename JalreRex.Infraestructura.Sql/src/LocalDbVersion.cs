/*
 * Immutable ILocalDbVersion built by SqlLocalDb.GetVersions from the provider's data. The internal
 * constructor keeps creation inside this assembly.
 */
using System;

namespace JalreRex.Infraestructura.Sql
{
    public class LocalDbVersion : ILocalDbVersion
    {
        internal LocalDbVersion(string name, bool exists, Version version)
        {
            Name = name;
            Exists = exists;
            Version = version;
        }

        public string Name { get; }

        public bool Exists { get; }

        public Version Version { get; }
    }
}
