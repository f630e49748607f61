/*
 * Builds a lookup from each surface to the cut-fill maps that use it. The surfaces of each map
 * from the provider are resolved through the QueryCache and the persistence catalog kept by the
 * constructor. Surfaces are matched as keys by the EntityIdComparer given to the base.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class SurfaceToCutFillMapCacheRule : MultiLookupCacheRuleBase<
                                                                  ISurface,
                                                             CutFillMap>
    {
        internal SurfaceToCutFillMapCacheRule(QueryCache queryCache, IPersistenceCatalog catalog, Func<IEnumerable<CutFillMap>> provider)
            : base(queryCache, EntityIdComparer<ISurface>.Instance)
        {
            this.catalog = catalog;
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized, so it is set only when the rule is made through the constructor.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<CutFillMap>> provider;

        /// <summary>
        /// Also not serialized. It is passed to Surfaces together with the QueryCache to resolve a
        /// map's surfaces.
        /// </summary>
        [NonSerialized]
        private readonly IPersistenceCatalog catalog;

        /// <inheritdoc />
        protected override IDictionary<ISurface, ISet<CutFillMap>> CreateLookup()
        {
            IDictionary<ISurface, ISet<CutFillMap>> lookup = this.InstantiateLookup();

            foreach (CutFillMap cutFillMap in this.provider())
            {
                // A map whose Surfaces call returns nothing adds no entry to the lookup.
                foreach (ISurface layer in cutFillMap.Surfaces(this.QueryCache, catalog))
                {
                    // A map that uses two surfaces is listed under both. Two maps that share one
                    // surface end up in the same set.
                    lookup.Add(
                        layer,
                        key => new EntitySet<CutFillMap>(),
                        cutFillMap);
                }
            }

            return lookup;
        }
    }
}
