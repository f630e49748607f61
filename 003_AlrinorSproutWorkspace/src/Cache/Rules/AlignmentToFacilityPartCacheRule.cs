/*
 * Builds a map from each alignment to the roads that carry it, reading facility parts from a
 * delegate and keeping only the roads. The base class receives the query cache and the comparer
 * for alignment keys, and calls CreateLookup to fill the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class AlignmentToFacilityPartCacheRule : MultiLookupCacheRuleBase<IAlignment, FacilityPart>
    {
        internal AlignmentToFacilityPartCacheRule(QueryCache queryCache, Func<IEnumerable<FacilityPart>> provider)
            : base(queryCache, EntityIdComparer<IAlignment>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Marked NonSerialized, so the delegate is left out of the serialized rule and is null
        /// after deserialization.
        /// </summary>
        [NonSerialized] private readonly Func<IEnumerable<FacilityPart>> provider;

        protected override IDictionary<IAlignment, ISet<FacilityPart>> CreateLookup()
        {
            Dictionary<IAlignment, ISet<FacilityPart>> lookup = InstantiateLookup();

            // Facility parts that are not roads are dropped here, so they never appear in any set.
            IEnumerable<Road> roads = provider().OfType<Road>();

            foreach (Road road in roads)
            {
                foreach (IAlignment alignment in road.Alignments())
                {
                    lookup.Add(alignment, a => new EntitySet<FacilityPart>(), road);
                }
            }

            return lookup;
        }
    }
}
