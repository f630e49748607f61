/*
 * Maps each area to the surfaces whose boundaries reference it, using surfaces from a delegate.
 * The base class holds the query cache and the area comparer and calls CreateLookup to build the
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class AreaToSurfaceCacheRule : MultiLookupCacheRuleBase<IArea, Surface>
    {
        internal AreaToSurfaceCacheRule(QueryCache queryCache, Func<IEnumerable<Surface>> provider)
            : base(queryCache, EntityIdComparer<IArea>.Instance)
        {
            this.provider = provider;
        }

        [NonSerialized] private readonly Func<IEnumerable<Surface>> provider;

        protected override IDictionary<IArea, ISet<Surface>> CreateLookup()
        {
            Dictionary<IArea, ISet<Surface>> lookup = InstantiateLookup();

            // Surfaces with a null Boundaries collection are skipped, and a boundary whose feature
            // is not an area adds nothing.
            IEnumerable<Surface> surfaces = provider().Where(s => s.Boundaries != null);

            foreach (Surface surface in surfaces)
            {
                foreach (IArea area in surface.Boundaries.Select(b => b.Feature).OfType<IArea>())
                {
                    lookup.Add(area, a => new EntitySet<Surface>(), surface);
                }
            }

            return lookup;
        }
    }
}
