namespace Alrinor.Sprout.Workspace.Cache.Rules
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Stakeout.Applications;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Utility.Collections;

  /// <summary>
  /// Associates technical points to the point survey results, supplied by a provider, that refer to them.
  /// </summary>
  [Serializable]
  internal sealed class TechnicalPointToPointSurveyResultCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, PointSurveyResult>
  {
      internal TechnicalPointToPointSurveyResultCacheRule(QueryCache queryCache, Func<IEnumerable<PointSurveyResult>> provider)
          : base(queryCache, Alrinor.Sprout.Model.EntityIdComparer<ITechnicalPoint>.Instance)
      {
          this.provider = provider;
      }

    [NonSerialized]
    private readonly Func<IEnumerable<PointSurveyResult>> provider;

    /// <summary>
    /// Creates the lookup table.
    /// </summary>
    /// <returns>
    /// The table containing the lookup from technical points to the point survey results that refer to them.
    /// </returns>
    protected override IDictionary<ITechnicalPoint, ISet<PointSurveyResult>> CreateLookup()
    {
      var lookup = this.InstantiateLookup();
      // Null results are skipped; a non-null result with a null technical point still reaches Add.
      foreach (var pointSurveyResult in this.provider().Where(a => a != null))
      {
        // An identity set keeps results that are distinct instances apart even when they compare
        // equal.
        lookup.Add(pointSurveyResult.TechnicalPoint, () => new IdentitySet<PointSurveyResult>(), pointSurveyResult);
      }

      return lookup;
    }
  }
}
