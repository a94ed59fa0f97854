// Stand-in for System.Data.SqlLocalDb (the SQL Server LocalDB API wrapper, Windows only): this
// machine has no LocalDB, so the provider knows no versions and no instances, and creating or
// starting an instance fails.
using System;
using System.Collections.Generic;

namespace System.Data.SqlLocalDb
{
    public interface ISqlLocalDbInstanceInfo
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

    public interface ISqlLocalDbVersionInfo
    {
        string Name { get; }
        bool Exists { get; }
        Version Version { get; }
    }

    public class SqlLocalDbApiWrapper
    {
        public bool IsLocalDBInstalled()
        {
            // Always false in this stub; the real wrapper asks the machine whether LocalDB is
            // installed.
            return false;
        }
    }

    public class SqlLocalDbInstance : ISqlLocalDbInstanceInfo
    {
        public SqlLocalDbInstance(string name)
        {
            Name = name;
        }

        public bool Exists => false;
        public bool ConfigurationCorrupt => false;
        public bool IsAutomatic => false;
        public bool IsRunning => false;
        public bool IsShared => false;
        public DateTime LastStartTimeUtc => DateTime.MinValue;
        public Version LocalDbVersion => null;
        public string Name { get; }
        public string NamedPipe => string.Empty;
        public string OwnerSid => string.Empty;
        public string SharedName => string.Empty;

        public ISqlLocalDbInstanceInfo GetInstanceInfo()
        {
            // Returns this stub itself, with fixed values, rather than state read from LocalDB.
            return this;
        }

        public void Start()
        {
            throw new InvalidOperationException("SQL Server LocalDB is not installed.");
        }

        public void Stop()
        {
            throw new InvalidOperationException("SQL Server LocalDB is not installed.");
        }
    }

    public class SqlLocalDbProvider
    {
        public string Version { get; set; }

        public SqlLocalDbInstance GetInstance(string instanceName)
        {
            return new SqlLocalDbInstance(instanceName);
        }

        public IList<ISqlLocalDbInstanceInfo> GetInstances()
        {
            return new List<ISqlLocalDbInstanceInfo>();
        }

        public IList<ISqlLocalDbVersionInfo> GetVersions()
        {
            return new List<ISqlLocalDbVersionInfo>();
        }

        public SqlLocalDbInstance CreateInstance(string instanceName)
        {
            throw new InvalidOperationException("SQL Server LocalDB is not installed.");
        }
    }
}
