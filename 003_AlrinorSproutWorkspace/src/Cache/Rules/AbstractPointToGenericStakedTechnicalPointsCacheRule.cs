/*
 * Maps each abstract point to the set of technical points that were staked through point stakeout
 * results. The stakeout applications come from a delegate that is called again on every
 * CreateLookup. A point is recorded only when IsStaked holds and its abstract point is an
 * AbstractPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;

using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal class AbstractPointToGenericStakedTechnicalPointsCacheRule :
      MultiLookupCacheRuleBase<IAbstractPoint, TechnicalPoint>
    {
        internal AbstractPointToGenericStakedTechnicalPointsCacheRule(QueryCache queryCache, Func<IEnumerable<StakeoutApplication>> provider)
            : base(queryCache, EntityIdComparer<IAbstractPoint>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Marked NonSerialized, so a deserialized instance has a null provider.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<StakeoutApplication>> provider;

        protected override IDictionary<IAbstractPoint, ISet<TechnicalPoint>> CreateLookup()
        {
            var result = this.InstantiateLookup();
            foreach (var item in this.provider().Where(sa => (sa.Results != null)))
            {
                foreach (var roadStakeoutPoint in item.Results.OfType<IPointStakeoutResult>())
                {
                    var technicalPoint = roadStakeoutPoint.TechnicalPoint as TechnicalPoint;
                    if (technicalPoint.IsStaked())
                    {
                        var abstractPoint = technicalPoint?.AbstractPoint as AbstractPoint;
                        // The factory makes an empty EntitySet the first time a key appears; later
                        // points for the same key join that set.
                        if (abstractPoint != null)
                            result.Add(abstractPoint, (a => new EntitySet<TechnicalPoint>()), technicalPoint);
                    }
                }
            }
            return result;
        }
    }
}
