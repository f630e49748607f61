/*
 * Holds the cache entry that pairs a representation with the ids it depends on, and the step that
 * unlinks one dependent id from a dependency's set of dependents.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Collections;
namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {
        private struct EntityRepresentationCacheItem
        {
            internal StringIdSet EntityDependencies;

            internal EntityRepresentation EntityRepresentation;
        }


		private sealed partial class DependentRemoval
		{
		    internal void RemoveDependent(string dependencyId)
			{
				SyncedHashSet<string> dependents;
				if (!provider.entityDependencies.TryGetValue(dependencyId, out dependents))
				{
					return;
				}

				if (!dependents.Remove(id))
				{
					return;
				}

				if (dependents.Count != 0)
				{
					return;
				}

				// Dropping the emptied set keeps entityDependencies from holding a key with no
				// dependents left.
				provider.entityDependencies.TryRemove(dependencyId, out dependents);
			}
		}

    }
}
