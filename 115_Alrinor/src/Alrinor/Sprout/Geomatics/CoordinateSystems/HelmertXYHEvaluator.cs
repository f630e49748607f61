using System;
using System.Runtime.ExceptionServices;

using Alrinor.Sprout.Geomatics.CoordinateSystems.Native;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using System.Runtime.CompilerServices;

    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// HelmertXYHEvaluator
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.IHelmertXYHEvaluator" />
    public sealed unsafe partial class HelmertXYHEvaluator : IHelmertXYHEvaluator, IDisposable
    {
        /// <summary>
        /// may or may not have been disposed? 
        /// </summary>
        private bool disposed;

        /// <summary>
        /// the native transformation
        /// </summary>
        private NativeTrfXyh* trfXYH;

        /// <inheritdoc />     
        protected void Dispose(
            bool bDisposeManaged ) 
        {
            if ( bDisposeManaged )
            {
                // managed native free
                this.DisposeManaged();
            }
            else
            {
                // unmanaged native free
                this.DisposeUnmanaged();
            }
        }

        /// <summary>
        /// Releases resources before the object is reclaimed by GC.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after an explicit Dispose stops the finalizer from running
            // the release a second time.
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// throw if disposed
        /// </summary>
        /// <exception cref="ObjectDisposedException">when diosposed</exception>
        private void ThrowIfDisposed()
        {
            if ( this.disposed )
            {
                throw new ObjectDisposedException( this.GetType().FullName );
            }
        }

        /// <summary>
        /// Releases the native transformation and marks the object as disposed
        /// </summary>
        private void DisposeManaged()
        {            
            // The pointer is copied and then cleared so that a second Dispose sees null and does
            // not free the native object twice.
            var tmp = this.trfXYH;
            if (tmp != null)
            {
                // free the native transformation
                delete(tmp);
                // Nulling the field keeps a later Dispose from passing a freed pointer to delete.
                this.trfXYH = null;
            }

            // The flag is set even when no native object was ever created, so ThrowIfDisposed
            // still applies.
            this.disposed = true;
        } // DisposeManaged

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="HelmertXYHEvaluator" /> is reclaimed by garbage collection.
        /// </summary>
        private void DisposeUnmanaged()
        {
            // On the finalizer path this runs the same release as an explicit Dispose, so the
            // native transformation is freed either way.
            this.Dispose( true );
            GC.SuppressFinalize( this );
        } // DisposeUnmanaged
    } // HelmertXYHEvaluator
}
