/*
 * Asks each registered resolver in turn, in the order they were registered, and returns the first
 * non-null result, or default when none finds the object. Registration and lookup may happen on
 * different threads.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Resolves object references through the resolvers registered with it (a perspective registers
    /// its query cache); the first one that finds the object answers.
    /// </summary>
    public class ObjectReferenceResolver : IObjectReferenceResolver
    {
        /// <summary>
        /// The list is guarded by a lock on itself; it is read only through Snapshot.
        /// </summary>
        private readonly List<IObjectReferenceResolver> resolvers = new List<IObjectReferenceResolver>();

        public void RegisterResolver(IObjectReferenceResolver resolver)
        {
            lock (this.resolvers)
                this.resolvers.Add(resolver);
        }

        public void UnregisterResolver(IObjectReferenceResolver resolver)
        {
            lock (this.resolvers)
                this.resolvers.Remove(resolver);
        }

        public T Find<T>(IObjectReference objectReference)
        {
            // The lookup runs over a copy taken under the lock, so resolvers can be registered or
            // removed during a search without disturbing it. A resolver removed after the copy was
            // taken may still be asked once.
            foreach (var resolver in this.Snapshot())
            {
                var found = resolver.Find<T>(objectReference);
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public IEnumerable<T> FindMany<T>(IEnumerable<IObjectReference> objectReferences)
        {
            // The result is lazy: each reference is resolved only when enumerated, against the
            // resolvers registered at that moment. Unresolved references are dropped, so the
            // output can be shorter than the input.
            return objectReferences.Select(this.Find<T>).Where(found => found != null);
        }

        public T FindRoot<T>(IObjectReference objectReference) where T : Identifyable
        {
            foreach (var resolver in this.Snapshot())
            {
                var found = resolver.FindRoot<T>(objectReference);
                if (found != null)
                    return found;
            }
            return default(T);
        }

        private IObjectReferenceResolver[] Snapshot()
        {
            lock (this.resolvers)
                return this.resolvers.ToArray();
        }
    }
}
