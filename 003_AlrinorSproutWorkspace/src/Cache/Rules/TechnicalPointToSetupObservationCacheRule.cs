/*
 * Builds a cached lookup from a technical point to the setup observations tied to it, walking
 * every setup the provider returns and that setup's setup-application observations. The injected
 * technicalPointProvider decides which point an observation belongs to, and observations whose
 * point resolves to null are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class TechnicalPointToSetupObservationCacheRule : MultiLookupCacheRuleBase<Dom.ITechnicalPoint, Dom.Tps.Applications.TPSSetupObservation>
    {
        internal TechnicalPointToSetupObservationCacheRule(QueryCache queryCache, Func<IEnumerable<Dom.Tps.TPSInstrumentSetup>> provider, Func<Dom.Tps.Applications.ITPSSetupObservation, Dom.ITechnicalPoint> technicalPointProvider)
            : base(queryCache, Alrinor.Sprout.Model.EntityIdComparer<Dom.ITechnicalPoint>.Instance)
        {
            this.provider = provider;
            this.technicalPointProvider = technicalPointProvider;
        }

        [NonSerialized]
        private readonly Func<IEnumerable<Dom.Tps.TPSInstrumentSetup>> provider;

        /// <summary>
        /// Not serialized, like the provider above, so both callbacks are null after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private readonly Func<Dom.Tps.Applications.ITPSSetupObservation, Dom.ITechnicalPoint> technicalPointProvider;

        protected override IDictionary<Dom.ITechnicalPoint, ISet<Dom.Tps.Applications.TPSSetupObservation>> CreateLookup()
        {
            var lookup = InstantiateLookup();
            foreach (var setup in provider())
            {
                var setupObservations = setup.SetupApplicationObservations();
                if (setupObservations != null)
                {
                    // Filter setup observations without measurements
                    foreach (var setupObservation in setupObservations.Where(s => s != null && s.Measurement != null))
                    {
                        var technicalPoint = technicalPointProvider(setupObservation);
                        if (technicalPoint != null)
                        {
                            // The explicit cast throws InvalidCastException for any observation
                            // that is not a TPSSetupObservation. The sets here are IdentitySet
                            // rather than the EntitySet the other rules use.
                            lookup.Add(technicalPoint, _ => new IdentitySet<Dom.Tps.Applications.TPSSetupObservation>(), (Dom.Tps.Applications.TPSSetupObservation)setupObservation);
                        }
                    }
                }
            }
            return lookup;
        }
    }
}
