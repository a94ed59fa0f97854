/*
 * Static wrapper over the System.Data.SqlLocalDb library for querying, creating, starting and
 * stopping LocalDB instances. Apart from IsInstalled, which uses the API wrapper, each method
 * creates its own SqlLocalDbProvider, so no state is kept between calls. Results are copied into
 * this assembly's LocalInstaceInfo and LocalDbVersion types.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlLocalDb;
using System.Linq;
using System.Threading.Tasks;

namespace JalreRex.Infraestructura.Sql
{
    public static class SqlLocalDb
    {
        public static ILocalInstaceInfo GetInfo(string instanceName)
        {
            var sqlProvider = new SqlLocalDbProvider();
            ISqlLocalDbInstanceInfo instanceInfo = sqlProvider.GetInstance(instanceName).GetInstanceInfo();

            return new LocalInstaceInfo(instanceInfo.Exists, instanceInfo.ConfigurationCorrupt, instanceInfo.IsAutomatic, instanceInfo.IsRunning,
                instanceInfo.IsShared, instanceInfo.LastStartTimeUtc, instanceInfo.LocalDbVersion, instanceInfo.Name, instanceInfo.NamedPipe,
                instanceInfo.OwnerSid, instanceInfo.SharedName);
        }

        public static IList<ILocalDbVersion> GetVersions()
        {
            // Each provider version is mapped to a LocalDbVersion and cast so the list is typed as
            // ILocalDbVersion.
            return new SqlLocalDbProvider().GetVersions().Select(v => new LocalDbVersion(v.Name, v.Exists, v.Version)).Cast<ILocalDbVersion>().ToList();
        }

        public static bool IsInstalled()
        {
            var api = new SqlLocalDbApiWrapper();
            return api.IsLocalDBInstalled();
        }

        public static bool IsRunning(string instanceName)
        {
            var sqlProvider = new SqlLocalDbProvider();
            return sqlProvider.GetInstance(instanceName).IsRunning;
        }

        /// <summary>
        /// Returns true if the instance was already running or if Start succeeds. An exception from
        /// Start is caught and reported as false. The null check runs before the try, so its
        /// outcome is not turned into false.
        /// </summary>
        public static bool Start(string instanceName)
        {
            var sqlProvider = new SqlLocalDbProvider();
            SqlLocalDbInstance instance = sqlProvider.GetInstance(instanceName);
            AssertionConcern.AssertArgumentNotNull(instance, string.Format("La instancia [{0}] no existe.", instanceName));

            // This check does a second provider lookup by name rather than using the instance
            // already held.
            if (IsRunning(instanceName))
            {
                return true;
            }

            try
            {
                instance.Start();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool InstanceExists(string instanceName)
        {
            // Names are matched exactly and case-sensitively.
            return new SqlLocalDbProvider().GetInstances().FirstOrDefault(i => i.Name.Equals(instanceName)) != null;
        }

        public static void CreateInstance(string instanceName, string version)
        {
            SqlLocalDbProvider provider = new SqlLocalDbProvider();
            // The version set here applies to the instance this provider creates. The existence
            // check below uses a separate provider.
            provider.Version = version;

            if (InstanceExists(instanceName))
            {
                throw new ArgumentException("La instancia [" + instanceName + "] ya existe.");
            }

            // The new instance is not returned; only a null result is checked.
            AssertionConcern.AssertArgumentNotNull(provider.CreateInstance(instanceName), "No fue posible crear la instancia [" + instanceName + "].");
        }

        /// <summary>
        /// Runs the running check and Start on a thread-pool thread. Any exception, including one
        /// from the null check, is caught and yields false.
        /// </summary>
        public static async Task<bool> StartAsync(string instanceName)
        {
            try
            {
                var sqlProvider = new SqlLocalDbProvider();
                SqlLocalDbInstance instance = sqlProvider.GetInstance(instanceName);
                AssertionConcern.AssertArgumentNotNull(instance, string.Format("La instancia [{0}] no existe.", instanceName));

                Task<bool> startTask = Task.Run(() =>
                {
                    if (instance.IsRunning)
                    {
                        return true;
                    }

                    instance.Start();
                    return true;

                });

                await startTask;

                // The task has already completed after the await, so reading Result does not
                // block.
                return startTask.Result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike Start, exceptions from Stop are not caught and reach the caller.
        /// </summary>
        public static void Stop(string instanceName)
        {
            var sqlProvider = new SqlLocalDbProvider();
            SqlLocalDbInstance instance = sqlProvider.GetInstance(instanceName);
            AssertionConcern.AssertArgumentNotNull(instance, string.Format("La instancia [{0}] no existe.", instanceName));

            instance.Stop();
        }
        
    }
}
