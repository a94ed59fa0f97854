/*
 * A Castle Windsor lifestyle that keeps one instance per component name. The first `Resolve` for a
 * name creates the instance through the base manager and caches it, and later calls for that name
 * return the cached object. `Release` removes the cache entry holding that exact object, so the
 * next `Resolve` creates a fresh one. `Dispose` leaves cached instances alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Lifestyle;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class PerEntityLifestyleManager:AbstractLifestyleManager
    {
        /// <summary>
        /// Keyed by the component model name; values are the instances handed out.
        /// </summary>
        private IDictionary<object, object> perEntityInstances;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Resolve(CreationContext context, IReleasePolicy releasePolicy)
        {
            // The cache key is the component's name, so every resolution of the same component
            // shares one instance whatever the creation context.
            var instanceName = context.Handler.ComponentModel.Name;
            if(!this.perEntityInstances.Keys.Contains(instanceName))
            {
                this.perEntityInstances.Add(instanceName,base.Resolve(context, releasePolicy));
            }

            return this.perEntityInstances[instanceName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Release(object instance)
        {
            // `FirstOrDefault` on key/value pairs yields a pair with a null key when nothing
            // matches. That is why the check below tests `Key`. Matching is by reference, so an
            // equal but different object is not found.
            var entry = this.perEntityInstances.FirstOrDefault(e => ReferenceEquals(e.Value, instance));
            if(entry.Key != null)
            {
                this.perEntityInstances.Remove(entry.Key);
                // Only the cache entry is removed here; true tells the caller this manager held
                // the instance.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Nothing is cleared or disposed, so instances still cached remain referenced by the
        /// dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PerEntityLifestyleManager()
        {
            perEntityInstances = new Dictionary<object, object>();
        }
    }
}
