/*
 * Caches document contexts by group key and then by perspective, creating each one lazily with the
 * factory registered for its group key. One lock guards every method, so each group key and
 * perspective pair yields a single shared context. Clear and RemoveAll dispose the contexts they
 * drop, so callers should not keep using a context after either call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.DocumentContext
{
    internal sealed class DocumentContextLookup
    {
        private readonly Dictionary<object, Dictionary<IPerspective, IDocumentContext>> lookupMap;
        private readonly object syncRoot;
        private readonly Dictionary<object, Func<IPerspective, IDocumentContext>> factoryDocumentContextMap;

        public DocumentContextLookup(Dictionary<object, Func<IPerspective, IDocumentContext>> factoryMap)
        {
            this.lookupMap = new Dictionary<object, Dictionary<IPerspective, IDocumentContext>>();
            this.syncRoot = new object();
            // The factory map must hold an entry for every group key passed to GetOrCreate, or the
            // indexer there throws KeyNotFoundException.
            this.factoryDocumentContextMap = factoryMap;
        }

        public void Clear()
        {
            lock (this.syncRoot)
            {
                foreach (var documentContext in this.lookupMap.SelectMany(dc => dc.Value))
                {
                    documentContext.Value.Dispose();
                }

                // Emptying happens after disposal so no disposed context stays reachable, while
                // the factory map is kept for later calls.
                this.lookupMap.Clear();
            }
        }

        public IDocumentContext GetOrCreate(object groupKey, IPerspective perspective)
        {
            IDocumentContext result;
            lock (this.syncRoot)
            {
                if (!this.lookupMap.TryGetValue(groupKey, out Dictionary<IPerspective, IDocumentContext> documentContextDictionary))
                {
                    documentContextDictionary = new Dictionary<IPerspective, IDocumentContext>(IdentityComparer<IPerspective>.Instance);
                    this.lookupMap.Add(groupKey, documentContextDictionary);
                }

                if (!documentContextDictionary.TryGetValue(perspective, out result))
                {
                    // The factory runs inside the lock, which stops two threads creating contexts
                    // for one pair but blocks other callers meanwhile.
                    result = this.factoryDocumentContextMap[groupKey].Invoke(perspective);
                    documentContextDictionary[perspective] = result;
                }
            }

            return result;
        }

        public void RemoveAll(IPerspective perspectiveKey)
        {
            lock (this.syncRoot)
            {
                foreach (var pair in this.lookupMap)
                {
                    if (!pair.Value.TryGetValue(perspectiveKey, out IDocumentContext documentContext))
                    {
                        continue;
                    }

                    // Only the inner dictionary changes here, so enumerating the outer map stays
                    // valid.
                    pair.Value.Remove(perspectiveKey);
                    documentContext.Dispose();
                }
            }
        }
    }
}
