/*
 * Holds QueryCache state that its other partial pieces share: private rule fields for TPS
 * instrument setups, TPS measurements, reflectors, traverse applications and transformations, an
 * ignoreBatchQuery flag and a loadedEventHandler delegate. It also exposes HasBatchQueryTypes,
 * which is true only while batchQueryTypes holds at least one entry and is recomputed on every
 * read.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;

namespace Alrinor.Sprout.Workspace.Cache
{
    public sealed partial class QueryCache
    {
        // Fields that the pieces read and write but that none of them declares.
        private EventHandler loadedEventHandler;
        private bool ignoreBatchQuery;
        /// <summary>
        /// Each IMultiLookupCacheRule field pairs a key type with a value type; in
        /// MultiLookupCacheRule every key maps to a set of values, so one key can yield many
        /// entities.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> tpsMeasureForesightTargetToTPSInstrumentSetup;
        private IMultiLookupCacheRule<ITPSMeasurement, TPSTraverseApplication> tpsMeasurementToTPSTraverseApplication;
        private IMultiLookupCacheRule<ITPSReducedMeasurement, IApplication> tpsReducedMeasurementToApplication;
        private ICollectionCacheRule<TPSReflector> tpsReflectors;
        private IMultiLookupCacheRule<ITPSReflector, TPSMeasurement> tpsReflectorToTPSMeasurement;
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> tpsSetsOfAnglesTargetToTPSInstrumentSetup;
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> tpsSetupTargetToTPSInstrumentSetup;
        private ICollectionCacheRule<TPSTraverseApplication> tpsTraverseApplications;
        private ICollectionCacheRule<Transformation> transformations;
        private ICollectionCacheRule<TransformationSet> transformationSets;
        private IMultiLookupCacheRule<ITransformation, TransformationSet> transformationToTransformationSets;

        /// <summary>
        /// Gets whether batch query types are registered for this cache (030's live update registers them once).
        /// </summary>
        public bool HasBatchQueryTypes => this.batchQueryTypes.Count > 0;
    }
}
