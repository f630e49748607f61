/*
 * Indexes instrument setups by the technical points targeted in their sets-of-angles observations,
 * so that a point can be traced back to the setups that aimed at it. Setups without an observation
 * list are skipped, as are null observations. Each remaining observation contributes at most one
 * target point.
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
	internal sealed class TPSSetsOfAnglesTargetToTPSInstrumentSetupCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, TPSInstrumentSetup>
	{
		internal TPSSetsOfAnglesTargetToTPSInstrumentSetupCacheRule(QueryCache queryCache, Func<IEnumerable<TPSInstrumentSetup>> provider)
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
                var observations = tpsInstrumentSetup.SetsOfAnglesApplicationObservations();

                if (observations != null)
                {
                    foreach (var observation in observations.WhereNotNull())
					{
						var faceOne = observation.FaceOne;
						// Face one takes precedence, and face two is read only when face one is
						// missing. An observation whose face one exists but has no target
						// therefore adds nothing, even if its face two has a target.
						if (faceOne != null)
						{
							var face1Target = faceOne.TargetTechnicalPoint();
							if (face1Target != null)
								lookup.Add(face1Target, x => new EntitySet<TPSInstrumentSetup>(), tpsInstrumentSetup);
						}
						else
						{
							// The null-conditional covers the case where both faces are absent.
							var face2Target = (observation.FaceTwo)?.TargetTechnicalPoint();
							if (face2Target != null)
								lookup.Add(face2Target, x => new EntitySet<TPSInstrumentSetup>(), tpsInstrumentSetup);
						}
					}						
                }
			}
				
			return lookup;
		}			
	}
}
