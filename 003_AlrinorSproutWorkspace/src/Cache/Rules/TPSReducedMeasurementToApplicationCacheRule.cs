/*
 * Maps each reduced TPS measurement to the application that uses it, drawing on two providers.
 * Instrument setups are scanned first, for their sets-of-angles targets and measure-foresight
 * foresights. Traverse applications are scanned next, for their setups' foresights and backsights.
 * A key is added only when it is not yet present, so the first owner found wins and later
 * references to the same measurement are ignored.
 */
namespace Alrinor.Sprout.Workspace.Cache.Rules
{
  using System;
  using System.Collections.Generic;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility.Collections;

  /// <summary>
  /// Associates reduced measurements, supplied by a provider, to TPS applications and instrument setup.
  /// </summary>
  [Serializable]
  internal sealed class TPSReducedMeasurementToApplicationCacheRule : MultiLookupCacheRuleBase<ITPSReducedMeasurement, IApplication>
  {
      internal TPSReducedMeasurementToApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<TPSInstrumentSetup>> provider, Func<IEnumerable<TPSTraverseApplication>> tpsTraverseApplicationProvider)
          : base(queryCache, EntityIdComparer<ITPSReducedMeasurement>.Instance)
      {
          this.provider = provider;
          this.tpsTraverseApplicationProvider = tpsTraverseApplicationProvider;
      }

    /// <summary>
    /// Neither provider is serialized, so a deserialized instance holds no delegate for either.
    /// </summary>
    [NonSerialized]
    private readonly Func<IEnumerable<TPSInstrumentSetup>> provider;
    [NonSerialized]
    private readonly Func<IEnumerable<TPSTraverseApplication>> tpsTraverseApplicationProvider;

    /// <summary>
    /// Creates the lookup table.
    /// </summary>
    /// <returns>
    /// The table containing the lookup from reduced measurements to the TPS application or instrument setup that use it.
    /// </returns>
    protected override IDictionary<ITPSReducedMeasurement, ISet<IApplication>> CreateLookup()
    {
      var lookup = this.InstantiateLookup();
      foreach (var tpsInstrumentSetup in this.provider())
      {
        if (tpsInstrumentSetup.SetsOfAnglesApplication != null)
        {
          foreach (var target in tpsInstrumentSetup.SetsOfAnglesApplication.Targets)
          {
            if (target.Reduced != null
              && !lookup.ContainsKey(target.Reduced))
            {
              // The key maps to the sets-of-angles application itself, not to the instrument setup
              // that owns it.
              lookup.Add(target.Reduced, () => new IdentitySet<IApplication>(), tpsInstrumentSetup.SetsOfAnglesApplication);
            }
          }
        }

        if (tpsInstrumentSetup.MeasureForesightApplications != null)
        {
          foreach (var measureForesightApplication in tpsInstrumentSetup.MeasureForesightApplications)
          {
            foreach (var target in measureForesightApplication.Foresights)
            {
              if (target.Reduced != null
                && !lookup.ContainsKey(target.Reduced))
              {
                // Here the owner is the individual measure-foresight application, so foresights of
                // different such applications on one setup map to different applications.
                lookup.Add(target.Reduced, () => new IdentitySet<IApplication>(), measureForesightApplication);
              }
            }
          }
        }
      }

      // Runs after all instrument setups, so these entries only fill in measurements not already
      // claimed there.
      foreach (var tpsTraverseApplication in this.tpsTraverseApplicationProvider())
      {
        foreach (var setup in tpsTraverseApplication.TraverseSetups)
        {
          ITPSMeasurement foresight = setup.Foresight;
          ITPSReducedMeasurement foresightAsReduced = foresight as ITPSReducedMeasurement;
          // Foresight is typed as ITPSMeasurement; only one that is also a reduced measurement and
          // Identifyable becomes a key, and any other foresight is skipped.
          if (foresightAsReduced != null && foresight is Identifyable && !lookup.ContainsKey(foresightAsReduced))
          {
            lookup.Add(foresightAsReduced, () => new IdentitySet<IApplication>(), tpsTraverseApplication);
          }

          ITPSMeasurement backsight = setup.Backsight;
          ITPSReducedMeasurement backsightAsReduced = backsight as ITPSReducedMeasurement;
          // Same test as for the foresight; when foresight and backsight are the same measurement,
          // this check finds it already present and adds nothing.
          if (backsightAsReduced != null && backsight is Identifyable && !lookup.ContainsKey(backsightAsReduced))
          {
            lookup.Add(backsightAsReduced, () => new IdentitySet<IApplication>(), tpsTraverseApplication);
          }
        }
      }

      return lookup;
    }
  }
}
