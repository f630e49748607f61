/*
 * Enumerates IGNSSObservation objects from a track's observation blobs, and is also the
 * NativeEnumerator that GNSSObservationIterator hands out. It adds its own release step on top of
 * the base class's disposal and chains to the base on both the Dispose path and the finalizer
 * path.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;
using ___singleObsType = Alrinor.Sprout.Dom.Gnss.IGNSSObservation;
using Alrinor.Sprout.Geomatics.Gnss;

#pragma warning disable 1591

namespace Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators
{
    internal sealed partial class GNSSObservationEnumerator : GNSSObservationEnumeratorBase, IEnumerator<___singleObsType>, GNSSObservationIterator.NativeEnumerator
    {
        private ___singleObsType current;

        private void ReleaseOnDispose()
        {
            GC.SuppressFinalize(this);
            Clear();
        }

        private void ReleaseOnFinalize()
        {
            Clear();
        }

        /// <summary>
        /// Each branch calls the base with the same flag from a finally block, so the base's own
        /// release still runs when this class's release throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions] protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseOnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseOnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Nulling current before the base reload makes Current return null until the next step
        /// stores an observation.
        /// </summary>
        public sealed override void Reset()
        {
            current = null;
            base.Reset();
        }
        ___singleObsType IEnumerator<___singleObsType>.Current
        {
            get { return current; }
        }
        object System.Collections.IEnumerator.Current
        {
            get
            {
                return ((IEnumerator<___singleObsType>)this).Current;
            }
        }

        /// <summary>
        /// Both constructors pass straight through, matching the operation-unit and provider ways
        /// in which GNSSObservationIterator can be built.
        /// </summary>
        internal GNSSObservationEnumerator(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit, IGNSSObservations gnssObservations)
            : base(operationUnit, gnssObservations)
        {
        }
        internal GNSSObservationEnumerator(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSObservations gnssObservations)
            : base(catalogOperationUnitProvider, gnssObservations)
        {
        }
    }
}
