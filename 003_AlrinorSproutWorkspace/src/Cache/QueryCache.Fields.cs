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
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> adp;
        private IMultiLookupCacheRule<ITPSMeasurement, TPSTraverseApplication> adq;
        private IMultiLookupCacheRule<ITPSReducedMeasurement, IApplication> adr;
        private ICollectionCacheRule<TPSReflector> ads;
        private IMultiLookupCacheRule<ITPSReflector, TPSMeasurement> adt;
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> adu;
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> adv;
        private ICollectionCacheRule<TPSTraverseApplication> adw;
        private ICollectionCacheRule<Transformation> adx;
        private ICollectionCacheRule<TransformationSet> ady;
        private IMultiLookupCacheRule<ITransformation, TransformationSet> adz;

        /// <summary>
        /// Gets whether batch query types are registered for this cache (030's live update registers them once).
        /// </summary>
        public bool HasBatchQueryTypes => this.batchQueryTypes.Count > 0;
    }
}
