/*
 * Keeps one shared instance per type in a static dictionary, and every read and write holds a lock
 * on it. Registering under a type replaces any earlier instance, and asking for a type never
 * registered throws InvalidOperationException. The key is the generic argument, not the instance's
 * runtime type, so an instance must be fetched with the type it was registered under.
 */
using System;
using System.Collections.Generic;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos.Helpers
{
    /// <summary>
    /// The instances the explosion services share while they run, one per contract.
    /// </summary>
    public static class ContainerService
    {
        private static readonly Dictionary<Type, object> instancias = new Dictionary<Type, object>();

        public static void Registra<T>(T instancia)
        {
            lock (instancias)
            {
                instancias[typeof(T)] = instancia;
            }
        }

        public static T GetInstance<T>()
        {
            lock (instancias)
            {
                object instancia;
                if (!instancias.TryGetValue(typeof(T), out instancia))
                {
                    throw new InvalidOperationException(typeof(T).Name + " no está registrado");
                }
                return (T)instancia;
            }
        }
    }
}
