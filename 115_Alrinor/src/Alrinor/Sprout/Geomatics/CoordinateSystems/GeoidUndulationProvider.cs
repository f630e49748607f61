using System;
using System.Threading;

using NLog;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
        
    /// <summary>
    /// calculate geoid undulation for lat / lon 
    /// </summary>
    public sealed class GeoidUndulationProvider : IGeoidUndulationProvider, IDisposable
    {
        /// <summary>
        /// obtains the singleton
        /// </summary>
        public static GeoidUndulationProvider Instance
        {
            // The instance is created once by the static field initializer; every caller shares
            // it, so disposing it affects all of them.
            get { return instance; }
        }

        /// <summary>
        /// NLog logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// the singleton instance
        /// </summary>
        private static readonly GeoidUndulationProvider instance = new GeoidUndulationProvider();

        /// <summary>
        /// if we are disposed
        /// </summary>
        private bool disposed; 

        /// <inheritdoc />
        public bool TryGetUndulation(double latitude, double longitude, CancellationToken cancellationToken, out double elevation)
        {
            // Once the singleton has been disposed, every later lookup throws instead of reaching
            // the model.
            this.ThrowIfDisposed();

            // simple apple EGM 08 interface
            return EGM08.Instance.TryGetUndulation(latitude, longitude, cancellationToken, out elevation);
        }

        /// <summary>
        /// constructor
        /// </summary>
        private GeoidUndulationProvider()
        {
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
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="bDisposeManaged"> <c>true</c> to release both managed and unmanaged resources; 
        /// <c>false</c> to release only unmanaged resources. </param>
        protected void Dispose(bool bDisposeManaged)
        {
            if (bDisposeManaged)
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
        ~GeoidUndulationProvider()
        {
            // The finalizer passes false; that path calls Dispose(true) again, so both paths only
            // set the disposed flag.
            this.Dispose(false);
        }

        /// <summary>
        /// Releases resources before the object is reclaimed by GC.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already released everything, so the finalizer would only repeat
            // the work.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases managed resources
        /// </summary>
        private void DisposeManaged()
        {
            // There is no native handle to free here; the flag alone makes later lookups throw.
            this.disposed = true;
        } // DisposeManaged

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="GeoidUndulationProvider" /> is reclaimed by garbage collection.
        /// </summary>
        private void DisposeUnmanaged()
        {
            // Finalizer path: this forwards to the managed release, so both paths have the same
            // effect.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        } // DisposeUnmanaged
    }
}
