/*
 * Maps each technical point to the features that involve it. CreateLookup calls the provider given
 * at construction and takes each feature's points in one of two ways. For a Surface with
 * references, it uses those references' shapes that are technical points. For any other feature,
 * or for a Surface whose References is null, it uses what QueryTechnicalPoints returns.
 */
namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;

    /// <inheritdoc />
    [Serializable]
    internal sealed class TechnicalPointToFeatureCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, FeatureEntity>
    {
        internal TechnicalPointToFeatureCacheRule(QueryCache queryCache, Func<IEnumerable<FeatureEntity>> provider)
            : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized with the rule, so a deserialized instance holds null here.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<FeatureEntity>> provider;

        /// <inheritdoc />
        protected override IDictionary<ITechnicalPoint, ISet<FeatureEntity>> CreateLookup()
        {
            Dictionary<ITechnicalPoint, ISet<FeatureEntity>> lookup = this.InstantiateLookup();

            foreach (FeatureEntity feature in this.provider())
            {
                if (feature is Surface surface && surface.References != null)
                {
                    // References whose Shape is not an ITechnicalPoint become null through the as
                    // cast and are dropped by WhereNotNull.
                    foreach (ITechnicalPoint technicalPoint in surface.References.Select(r => r.Shape as ITechnicalPoint).WhereNotNull())
                    {
                        lookup.Add(technicalPoint, a => new EntitySet<FeatureEntity>(), feature);
                    }
                }
                else
                {
                    foreach (ITechnicalPoint technicalPoint in feature.QueryTechnicalPoints())
                    {
                        lookup.Add(technicalPoint, a => new EntitySet<FeatureEntity>(), feature);
                    }
                }
            }

            return lookup;
        }
    }
}
