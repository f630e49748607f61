/*
 * Indexes instrument setups by the technical point that each setup observation names as its target
 * source, so that a target point can be traced back to the setups that reference it.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
	internal sealed class TPSSetupTargetToTPSInstrumentSetupCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, TPSInstrumentSetup>
	{
		internal TPSSetupTargetToTPSInstrumentSetupCacheRule(QueryCache queryCache, Func<IEnumerable<TPSInstrumentSetup>> provider)
		    : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
		{
		    this.provider = provider;
		}
		
		[NonSerialized]
		private readonly Func<IEnumerable<TPSInstrumentSetup>> provider;

		protected override IDictionary<ITechnicalPoint, ISet<TPSInstrumentSetup>> CreateLookup()
		{
			var lookup = InstantiateLookup();
			
			foreach(var tpsInstrumentSetup in provider())
            {
                var observations = tpsInstrumentSetup.SetupApplicationObservations();

                // A setup with no observation list is skipped. Null observations are dropped, and
                // observations without a target source add nothing.
                if (observations != null)
                {
                    foreach (var observation in observations.WhereNotNull())
					{
						// Each target becomes a key, so a setup that observes points P and Q
						// appears in the sets of both P and Q.
						var target = observation.TargetSource;
						if (target != null)
							lookup.Add(target, x => new EntitySet<TPSInstrumentSetup>(), tpsInstrumentSetup);
					}						
                }
			}
				
			return lookup;
		}			
	}
}
