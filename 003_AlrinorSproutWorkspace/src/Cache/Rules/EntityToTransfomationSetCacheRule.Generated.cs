/*
 * Builds a lookup from each owning entity to the transformation sets that list it among their
 * owners. The base rule calls CreateLookup to get the lookup, and the sets are read from the
 * provider at that time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class EntityToTransfomationSetCacheRule : MultiLookupCacheRuleBase<IEntity, TransformationSet>
    {
        internal EntityToTransfomationSetCacheRule(QueryCache queryCache, Func<IEnumerable<TransformationSet>> provider)
            : base(queryCache, EntityIdComparer<IEntity>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Excluded from serialization, so a deserialized rule has no provider. The delegate is
        /// invoked again on each CreateLookup call, and its result is not kept.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<TransformationSet>> provider;

        protected override IDictionary<IEntity, ISet<TransformationSet>> CreateLookup()
        {
            var lookup = InstantiateLookup();
            foreach (var transformationSet in provider().Where(i => i.Owners != null))
                foreach (var owner in transformationSet.Owners())
                    lookup.Add(owner, _ => new EntitySet<TransformationSet>(), transformationSet);
            return lookup;
        }
    }
}
