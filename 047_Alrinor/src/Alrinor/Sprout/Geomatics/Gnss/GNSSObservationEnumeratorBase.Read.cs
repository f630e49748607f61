using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    internal partial class GNSSObservationEnumeratorBase
    {
        internal GNSSObservationEnumeratorBase(ICatalogOperationUnit operationUnit, IGNSSObservations gnssObservations)
        {
            this.operationUnit = operationUnit;
            this.gnssObservations = gnssObservations;
            gnssObservationBuffer = new GNSSObservationBuffer();
            Reset();
        }

        /// <summary>
        /// Opens its own read unit from the provider and disposes it with the enumerator.
        /// </summary>
        internal GNSSObservationEnumeratorBase(ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSObservations gnssObservations)
            : this(catalogOperationUnitProvider.BeginRead(), gnssObservations)
        {
            diposeOperationUnit = true;
        }

        protected unsafe void Clear()
        {
            gnssObservationBuffer.Free();
            enumerator?.Dispose();
            enumerator = null;
            if (diposeOperationUnit)
            {
                operationUnit?.Dispose();
                diposeOperationUnit = false;
            }
            ppi = null;
            ppiTools = null;
        }

        /// <summary>
        /// Moves to the next stored epoch. Blobs with no bytes are skipped; the end of the blobs
        /// gives false. Decoding a stored epoch needs the native GNSS engine, which is not here,
        /// so a blob with data is refused with the engine's error.
        /// </summary>
        protected bool MoveToNextEpoch()
        {
            while (enumerator != null && enumerator.MoveNext())
            {
                var blob = enumerator.Current;
                if (blob != null && blob.Value != null && blob.Value.Length > 0)
                {
                    throw GNSSKernelException.Create(PPI_ERROR.PPI_ERROR_ENGINE_NOT_AVAILABLE);
                }
            }
            return false;
        }
    }
}
