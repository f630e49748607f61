/*
 * Maps each entity to the transformation sets whose Source resolves to it, using every
 * transformation set in the session.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class EntityToTransfomationSetCacheRule : MultiLookupCacheRuleBase<IEntity, TransformationSet>
    {
        protected override IDictionary<IEntity, ISet<TransformationSet>> CreateLookup()
        {
            // Sets with a null Source are filtered out before grouping, so GetEntity is never
            // called on null. Two sets whose sources resolve to the same entity end up in one
            // group.
            return this.GetSession()
                .FindEntities<TransformationSet>()
                .Where(transformationSet => transformationSet.Source != null)
                .GroupBy(transformationSet => transformationSet.Source.GetEntity())
                .ToDictionary();
        }
    }
}
