namespace Alrinor.Sprout.Workspace.Cache.Rules
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Stakeout.Applications;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;

  /// <summary>
  /// Associates technical points, supplied by a provider, to StakeoutApplication parameter inputs.
  /// </summary>
  [Serializable]
  internal sealed class TechnicalPointToStakeoutApplicationCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, StakeoutApplication>
  {
      internal TechnicalPointToStakeoutApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<StakeoutApplication>> provider)
          : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
      {
          this.provider = provider;
      }

    [NonSerialized]
    private readonly Func<IEnumerable<StakeoutApplication>> provider;

    /// <summary>
    /// Creates the lookup table.
    /// </summary>
    /// <returns>
    /// The table containing the lookup from technical points to the stakeout application that use it.
    /// </returns>
    protected override IDictionary<ITechnicalPoint, ISet<StakeoutApplication>> CreateLookup()
    {
      var lookup = this.InstantiateLookup();
      // Applications with null results are skipped; only point survey results carry a technical
      // point to index.
      foreach (var application in this.provider().Where(a => a.Results != null))
      {
        foreach (var pointSurveyResult in application.Results.OfType<IPointSurveyResult>())
        {
          // The same technical point across several results of one application lands in a single
          // set entry per application.
          lookup.Add(pointSurveyResult.TechnicalPoint, () => new EntitySet<StakeoutApplication>(), application);
        }
      }

      return lookup;
    }
  }
}
