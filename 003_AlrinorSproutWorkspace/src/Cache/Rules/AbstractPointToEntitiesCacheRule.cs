/*
 * Maps abstract points to the entities that refer to them, for the query cache. Each CreateLookup
 * call enumerates the provider given at construction: technical points are filed under their
 * abstract point, level line applications are handed to
 * AbstractPointToLevelLineApplicationCacheRule.Add with the same lookup, and any other entity is
 * skipped.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    using Dom;
    using Dom.Level.Applications;
    using Model;

    [Serializable]
    internal sealed class AbstractPointToEntitiesCacheRule : MultiLookupCacheRuleBase<IAbstractPoint, Entity>
    {
        internal AbstractPointToEntitiesCacheRule(QueryCache queryCache, Func<IEnumerable<Entity>> provider)
            : base(queryCache, EntityIdComparer<IAbstractPoint>.Instance)
        {
            this.provider = provider;
        }

        [NonSerialized]
        private readonly Func<IEnumerable<Entity>> provider;

        /// <summary>
        /// Factory method to create dictionary.
        /// </summary>
        /// <returns>
        /// The dictionary.
        /// </returns>
        protected override IDictionary<IAbstractPoint, ISet<Entity>> CreateLookup()
        {
            // Built through the base class, so keys use the EntityIdComparer passed to the base
            // constructor.
            var result = this.InstantiateLookup();

            foreach (var item in provider())
            {
                switch (item)
                {
                    // A technical point whose AbstractPoint is null or not an AbstractPoint
                    // matches no case and adds nothing.
                    case TechnicalPoint technicalPoint when technicalPoint.AbstractPoint is AbstractPoint abstractPoint:
                    {
                        result.Add((IAbstractPoint)abstractPoint, _ => new EntitySet<Entity>(), technicalPoint);

                        break;
                    }
                    case LevelLineApplication application:
                        AbstractPointToLevelLineApplicationCacheRule.Add(application, true, result);

                        break;
                }
            }

            return result;
        }
    }
}
