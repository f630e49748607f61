/*
 * Builds a cached lookup from a target technical point to the TPS instrument setups whose
 * measure-foresight observations aimed at it. Each setup's observations are read and null ones are
 * dropped. The target is taken from face one when face one is present, otherwise from face two, so
 * each observation adds at most one entry.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class TPSMeasureForesightTargetToTPSInstrumentSetupCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, Dom.Tps.TPSInstrumentSetup>
    {
        internal TPSMeasureForesightTargetToTPSInstrumentSetupCacheRule(QueryCache queryCache, Func<IEnumerable<Dom.Tps.TPSInstrumentSetup>> provider)
            : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized, so a deserialized rule holds a null provider.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<Dom.Tps.TPSInstrumentSetup>> provider;
        protected override IDictionary<ITechnicalPoint, ISet<Dom.Tps.TPSInstrumentSetup>> CreateLookup()
        {
            var lookup = InstantiateLookup();
            foreach (var setup in provider())
            {
                var setupObservations = setup.MeasureForesightApplicationObservations();
                // A setup may report no observation list at all, and then adds nothing.
                if (setupObservations != null)
                {
                    foreach (var setupObservation in setupObservations.WhereNotNull())
                    {
                        // A point could be 2 or 3-face so it may be split in 2 different TPSMeasurement
                        var faceOne = setupObservation.FaceOne;
                        // Face two is only read when face one is absent. An observation whose face
                        // one exists but has a null target adds no entry, even if face two has a
                        // target.
                        if (faceOne != null)
                        {
                            var faceOneTarget = faceOne.TargetTechnicalPoint();
                            if (faceOneTarget != null)
                            {
                                lookup.Add(faceOneTarget, _ => new EntitySet<Dom.Tps.TPSInstrumentSetup>(), setup);
                            }
                        }
                        else
                        {
                            var faceTwoTarget = setupObservation.FaceTwo?.TargetTechnicalPoint();
                            if (faceTwoTarget != null)
                            {
                                lookup.Add(faceTwoTarget, _ => new EntitySet<Dom.Tps.TPSInstrumentSetup>(), setup);
                            }
                        }
                    }
                }
            }
            return lookup;
        }
    }
}
