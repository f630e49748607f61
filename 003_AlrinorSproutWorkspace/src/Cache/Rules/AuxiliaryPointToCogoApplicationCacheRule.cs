namespace Alrinor.Sprout.Workspace.Cache.Rules
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cogo.Applications;
  using Alrinor.Sprout.Dom.Extensions;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;

  /// <summary>
  /// Associates auxiliary points, supplied by a provider, to CogoApplication parameter inputs.
  /// </summary>
  [Serializable]
  internal sealed class AuxiliaryPointToCogoApplicationCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, CogoApplication>
  {
      internal AuxiliaryPointToCogoApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<CogoApplication>> provider)
          : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
      {
          this.provider = provider;
      }

    /// <summary>
    /// The provider is not serialized, so after deserialization it is null and CreateLookup cannot
    /// run until the rule is rebuilt with a provider.
    /// </summary>
    [NonSerialized]
    private readonly Func<IEnumerable<CogoApplication>> provider;

    /// <summary>
    /// Creates the lookup table.
    /// </summary>
    /// <returns>
    /// The table containing the lookup from auxiliary points to the CogoApplication(s) that use it.
    /// </returns>
    protected override IDictionary<ITechnicalPoint, ISet<CogoApplication>> CreateLookup()
    {
      var lookup = this.InstantiateLookup();
      // Applications without a parameter have no inputs to index and are skipped; their points get
      // no entry.
      foreach (var application in this.provider().Where(a => a.Parameter != null))
      {
        foreach (var technicalPoint in application.Parameter.TechnicalPoints())
        {
          // One point may feed several applications, so each key holds a set created on first use.
          lookup.Add(technicalPoint, () => new EntitySet<CogoApplication>(), application);
        }
      }

      return lookup;
    }
  }
}
