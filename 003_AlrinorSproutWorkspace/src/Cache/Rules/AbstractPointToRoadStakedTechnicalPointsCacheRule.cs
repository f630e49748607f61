/*
 * Builds a lookup from each abstract point to the technical points referenced by road stakeout
 * results of the supplied stakeout applications, without checking whether those points were
 * staked.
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
  internal sealed class AbstractPointToRoadStakedTechnicalPointsCacheRule :
    MultiLookupCacheRuleBase<IAbstractPoint, TechnicalPoint>
  {
      internal AbstractPointToRoadStakedTechnicalPointsCacheRule(QueryCache queryCache, Func<IEnumerable<StakeoutApplication>> provider)
          : base(queryCache, EntityIdComparer<IAbstractPoint>.Instance)
      {
          this.provider = provider;
      }

    [NonSerialized]
    private readonly Func<IEnumerable<StakeoutApplication>> provider;

    protected override IDictionary<IAbstractPoint, ISet<TechnicalPoint>> CreateLookup()
    {
      var result = this.InstantiateLookup();
      // Applications with null Results are skipped, and OfType drops results of any other kind.
      foreach (var item in this.provider().Where(sa => (sa.Results != null)))
      {
        foreach (var roadStakeoutPoint in item.Results.OfType<IRoadStakeoutResult>())
        {
          var technicalPoint = roadStakeoutPoint.TechnicalPoint as TechnicalPoint;
          // A cast that fails yields null, which ?. carries through, so such results add nothing.
          var abstractPoint = technicalPoint?.AbstractPoint as AbstractPoint;
          if (abstractPoint != null)
            result.Add(abstractPoint, (a => new EntitySet<TechnicalPoint>()), technicalPoint);
        }
      }
      return result;
    }
  }
}
