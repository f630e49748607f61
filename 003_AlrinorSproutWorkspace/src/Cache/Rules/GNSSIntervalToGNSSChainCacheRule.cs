/*
 * Builds a cached lookup from each GNSS interval to the chains whose track contains it. It walks
 * every chain the provider returns and files the chain under each interval that the
 * track-to-intervals map lists for its track. CreateLookup fills a lookup obtained from the base
 * class, with interval keys matched through EntityIdComparer.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class GNSSIntervalToGNSSChainCacheRule : MultiLookupCacheRuleBase<IGNSSInterval, GNSSChain>
    {
        internal GNSSIntervalToGNSSChainCacheRule(QueryCache queryCache, IDictionary<IGNSSTrack, ISet<GNSSInterval>> gnssTrackToGNSSIntervals, Func<IEnumerable<GNSSChain>> provider)
            : base(queryCache, EntityIdComparer<IGNSSInterval>.Instance)
        {
            this.gnssTrackToGNSSIntervals = gnssTrackToGNSSIntervals;
            this.provider = provider;
        }

        private readonly IDictionary<IGNSSTrack, ISet<GNSSInterval>> gnssTrackToGNSSIntervals;

        /// <summary>
        /// Not serialized, so a deserialized rule holds a null provider, while the track map above
        /// travels with it.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<GNSSChain>> provider;

        protected override IDictionary<IGNSSInterval, ISet<GNSSChain>> CreateLookup()
        {
            var lookup = InstantiateLookup();
            foreach (var chain in provider())
            {
                // Chains without a track are skipped.
                if (chain.Track != null)
                {
                    // Every remaining chain's track must be a key of the map, because a dictionary
                    // indexer throws KeyNotFoundException for a missing key.
                    foreach (var interval in gnssTrackToGNSSIntervals[chain.Track])
                    {
                        lookup.Add(interval, _ => new EntitySet<GNSSChain>(), chain);
                    }
                }
            }

            return lookup;
        }
    }
}
