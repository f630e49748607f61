using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    /// <summary>
    /// Observations writer.
    /// </summary>
    internal sealed partial class GNSSObservationWriter : IDisposable
    {
        /// <summary>
        /// Native observation handle shared with the kernel; it is touched only through unsafe code
        /// and released by Clear.
        /// </summary>
        unsafe private ObservationHandle* ppiObservations;
        
        private IGNSSObservations gnssObservations;
        
        private ICatalogOperationUnit operationUnit;
        
        /// <summary>
        /// Enumerator over the stored blobs; it is null when the load returns no sequence.
        /// </summary>
        private IEnumerator<Blob> enumerator;
        
        private readonly GNSSObservationBuffer gnssObservationBuffer;

        /// <summary>
        /// Suppresses finalization before clearing, so the finalizer never runs Clear a second
        /// time.
        /// </summary>
        private unsafe void ReleaseAll()
        {
            GC.SuppressFinalize(this);
            Clear();
        }

        private unsafe void ReleaseUnmanaged()
        {
            Clear();
        }

        private void Write()
        {
            // Push returns false once nothing is left to write, so the loop drains every pending
            // observation.
            while (Push())
            {
                continue;
            }
        }

        private void Reset()
        {
            // The buffer is freed before reloading so that stale bytes are never mixed with the
            // newly loaded blobs.
            gnssObservationBuffer.Free();
            IEnumerable<Blob> enumerable = gnssObservations.LoadGNSSObservations(operationUnit);
            this.enumerator = ((enumerable != null) ? enumerable.GetEnumerator() : null);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">To release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // On the finalizer path only Clear runs, because managed objects may already have been
            // collected.
            if (!disposing)
            {
                this.Clear();
                return;
            }
            GC.SuppressFinalize(this);
            this.Clear();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
