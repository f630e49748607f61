/*
 * Maps each technical point to the feature entities related to it. Every feature entity in the
 * session is expanded into its related entities, only those that are technical points are kept,
 * and the resulting pairs are grouped by point.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class TechnicalPointToFeatureCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, FeatureEntity>
    {
        protected override IDictionary<ITechnicalPoint, ISet<FeatureEntity>> CreateLookup()
        {
            // OfType discards related entities that are not technical points. A feature whose
            // related set is empty, or holds no technical point, contributes no entry.
            return this.GetSession()
                .FindEntities<FeatureEntity>()
                .SelectMany((feature) => _getRelatedTechnicalPoints(feature).OfType<ITechnicalPoint>(), (feature, technicalPoint) => new { Feature = feature, TechnicalPoint = technicalPoint })
                .GroupBy(x => x.TechnicalPoint, x => x.Feature)
                .ToDictionary();
        }

        /// <summary>
        /// Chooses related entities by the kind of feature. A point feature yields the entities
        /// that reference it, a surface yields every IPoint among the traverser's descendants, and
        /// any other feature yields an empty set.
        /// </summary>
        private static ISet<IEntity> _getRelatedTechnicalPoints(FeatureEntity featureEntity)
        {
            switch (featureEntity.Feature)
            {
                case IPoint _:
                    return featureEntity.GetReferencingEntities();
                case Surface _:
                    return featureEntity.Traverser.GetAllChildren().OfType<IPoint>().ToSet<IEntity>();
                default:
                    return Enumerable.Empty<IEntity>().ToSet<IEntity>();
            }
        }
    }
}
