/*
 * Inverts scan group membership. CreateLookup calls the provider given at construction and files
 * each group under every scan it contains, so a scan that belongs to two groups maps to a set
 * holding both.
 */
namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;

    /// <inheritdoc />
    [Serializable]
    internal sealed class ScanToScanGroupCacheRule : MultiLookupCacheRuleBase<IScan, ScanGroup>
    {
        internal ScanToScanGroupCacheRule(QueryCache queryCache, Func<IEnumerable<ScanGroup>> provider)
            : base(queryCache, EntityIdComparer<IScan>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized with the rule, so a deserialized instance holds null here.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<ScanGroup>> provider;

        /// <inheritdoc />
        protected override IDictionary<IScan, ISet<ScanGroup>> CreateLookup()
        {
            Dictionary<IScan, ISet<ScanGroup>> lookup = this.InstantiateLookup();

            foreach (ScanGroup scanGroup in this.provider())
            {
                foreach (IScan scan in scanGroup.Scans)
                {
                    // The lambda ignores its argument and supplies a new EntitySet to hold the
                    // groups for this scan.
                    lookup.Add(scan, a => new EntitySet<ScanGroup>(), scanGroup);
                }
            }

            return lookup;
        }
    }
}
