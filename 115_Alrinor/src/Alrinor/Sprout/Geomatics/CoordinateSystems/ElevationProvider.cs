using System;
using System.Threading;

using NLog;

using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// Provides access to elevation/DEM (Digital Elevation Model) data.
    /// This type cannot be inherited.
    /// </summary>
    public sealed class ElevationProvider : IElevationProvider, IDisposable
    {
        /// <summary>
        /// The logger for <see cref="ElevationProvider"/>.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// The global shared instance that is accessible via <see cref="ElevationProvider.Instance"/>.
        /// </summary>
        private readonly static ElevationProvider instance = new ElevationProvider();

        /// <summary>
        /// true if this instance is disposed; otherwise, false.
        /// </summary>
        private Boolean disposed;
        
        /// <summary>
        /// Gets the global shared instance of <see cref="ElevationProvider"/>.
        /// </summary>
        public static ElevationProvider Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Attempts to retrieve the elevation at a location.
        /// </summary>
        /// <param name="latitude">
        /// The geodetic latitude, in radians.
        /// </param>
        /// <param name="longitude">
        /// The geodetic longitude, in radians.
        /// </param>
        /// <param name="interpolationKind">
        /// The <see cref="DEMInterpolationKind"/> to be used if the requested value falls in the middle of a data point,
        /// and interpolation is necessary.
        /// </param>
        /// <param name="cancellationToken">
        /// A <see cref="CancellationToken"/> that can be canceled to abort this operation.
        /// </param>
        /// <param name="verticalDatum">
        /// Set to the vertical datum of the returned elevation, or <see cref="VerticalDatum.Unknown"/> if
        /// the elevation could not be retrieved.
        /// </param>
        /// <param name="elevation">
        /// Set to the elevation in meters, or NaN if the elevation could not be retrieved.
        /// </param>
        /// <returns>
        /// true if the elevation is retrieved; otherwise, false.
        /// </returns>
        public Boolean TryGetElevation(Double latitude, Double longitude, DEMInterpolationKind interpolationKind, CancellationToken cancellationToken, out VerticalDatum verticalDatum, out Double elevation)
        {
            Double num;
            this.ThrowIfDisposed();
            // SRTM is tried first. On failure, verticalDatum and elevation hold whatever SRTM set,
            // and the ETOPO1 call below overwrites them.
            if (!SRTM.Instance.TryGetElevation(latitude, longitude, interpolationKind, cancellationToken, out verticalDatum, out elevation))
            {
                // A cancelled request stops here instead of falling back to ETOPO1, and the
                // outputs are reset to Unknown and NaN.
                if (cancellationToken.IsCancellationRequested)
                {
                    verticalDatum = VerticalDatum.Unknown;
                    elevation = Double.NaN;
                    return false;
                }
                if (!ETOPO1.Instance.TryGetElevation(latitude, longitude, interpolationKind, cancellationToken, out verticalDatum, out elevation))
                {
                    // On this path the outputs are those ETOPO1 set on failure, which are Unknown
                    // and NaN.
                    return false;
                }
            }
            // Heights above the geoid are turned into ellipsoidal height by adding the undulation.
            // For example, 100 m with an undulation of -30 m gives 70 m. If the undulation lookup
            // fails, the geoid height is still returned as true, and its datum stays Geoid.
            if (verticalDatum == VerticalDatum.Geoidal && GeoidUndulationProvider.Instance.TryGetUndulation(latitude, longitude, cancellationToken, out num))
            {
                elevation = elevation + num;
                verticalDatum = VerticalDatum.Ellipsoidal;
            }
            return true;
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="ElevationProvider"/>.
        /// </summary>
        private ElevationProvider()
        {
        }

        /// <summary>
        /// Checks the disposed flag and throws an exception if this instance has been disposed.
        /// </summary>
        /// <exception cref="ObjectDisposedException">
        /// This instance has been disposed.
        /// </exception>
        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Releases the resources used by the <see cref="ElevationProvider"/> and optionally disposes of the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Disposing only sets the flag; the shared SRTM, ETOPO1 and geoid providers are
                // left open.
                this.disposed = true;
            }
            else
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases all of the resources used by the <see cref="ElevationProvider"/>.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
