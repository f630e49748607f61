using System;
using System.IO;
using System.Threading;

using NLog;

using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// Represents the 1 arc-minute Earth Topography model.
    /// This type cannot be inherited.
    /// </summary>
    public sealed class ETOPO1 : IElevationProvider, IDisposable
    {
        /// <summary>
        /// The logger for <see cref="ETOPO1"/>.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// The global shared instance that is accessible via <see cref="ETOPO1.Instance"/>.
        /// </summary>
        private readonly static ETOPO1 instance = new ETOPO1();

        /// <summary>
        /// Synchronizes thread access to <see cref="ETOPO1.etopo1"/>.
        /// </summary>
        private readonly Object syncRoot;

        /// <summary>
        /// The data file.
        /// </summary>
        private FileStream etopo1;

        /// <summary>
        /// true if this instance is disposed; otherwise, false.
        /// </summary>
        private Boolean disposed;
        
        /// <summary>
        /// Gets the shared instance of <see cref="ETOPO1"/>.
        /// </summary>
        public static ETOPO1 Instance
        {
            get
            {
                return ETOPO1.instance;
            }
        }

        /// <summary>
        /// Attempts to retrieve the bathymetric elevation at a location.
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
        /// Set to <see cref="VerticalDatum.Geoidal"/> if the elevation was retrieved; otherwise, <see cref="VerticalDatum.Unknown"/>.
        /// </param>
        /// <param name="elevation">
        /// Set to the elevation in meters, or NaN if the elevation could not be retrieved.
        /// </param>
        /// <returns>
        /// true if the elevation is retrieved; otherwise, false.
        /// </returns>
        public Boolean TryGetElevation(Double latitude, Double longitude, DEMInterpolationKind interpolationKind, CancellationToken cancellationToken, out VerticalDatum verticalDatum, out Double elevation)
        {
            // The file is read as a grid of 21601 little-endian 4-byte floats per row, from north
            // to south and from west to east, at one arc-minute spacing.
            EndianAwareBinaryReader endianAwareBinaryReader;
            Int32 num;
            Int32 num1;
            this.ThrowIfDisposed();
            try
            {
                // If the file failed to open in the constructor, every lookup returns false.
                if (this.etopo1 != null)
                {
                    lock (this.syncRoot)
                    {
                        // The column is minutes of arc east of -180 degrees, rounded to the
                        // nearest sample. For example, a longitude of 0 gives 180*60 = 10800.
                        num1 = (Int32)System.Math.Round((longitude + 3.141592653589793) * 180 / 3.141592653589793 * 60);
                        // The row is minutes of arc south of +90 degrees. For example, a latitude
                        // of 0 gives 90*60 = 5400.
                        num = (Int32)System.Math.Round((1.5707963267948966 - latitude) * 180 / 3.141592653589793 * 60);
                        // The product is computed in Int32 before the cast to Int64. It reaches
                        // 10800*21601*4 ≈ 933 million at the south pole, which still fits.
                        // Rounding means the nearest sample is always read, whatever
                        // interpolationKind is passed. For example, latitude 0 and longitude 0
                        // give (5400*21601 + 10800)*4.
                        this.etopo1.Seek((Int64)((num * 21601 + num1) * 4), SeekOrigin.Begin);
                        // Cancellation is checked only after the seek and before the read, so a
                        // cancelled request returns false without reading.
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            // A new reader is built over the shared stream on each call, and it is
                            // not disposed here. The stream position is shared too, which is why
                            // the seek and the read are done inside the lock.
                            endianAwareBinaryReader = new EndianAwareBinaryReader(this.etopo1, ByteOrder.LittleEndian);
                            elevation = (Double)endianAwareBinaryReader.ReadSingle();
                            // ETOPO1 values are reported as heights above the geoid, and
                            // ElevationProvider later converts them to ellipsoidal height.
                            verticalDatum = VerticalDatum.Geoidal;
                            return true;
                        }
                        verticalDatum = VerticalDatum.Unknown;
                        elevation = Double.NaN;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
            }
            verticalDatum = VerticalDatum.Unknown;
            elevation = Double.NaN;
            return false;
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="ETOPO1"/>.
        /// </summary>
        private ETOPO1()
        {
            this.syncRoot = new Object();
            String str = null;
            try
            {
                str = Path.Combine(new String[] {
                    CoordinateSystemsConfiguration.SharedDataPath,
                    CoordinateSystemsConfiguration.DigitalElevationModelDirectory,
                    "etopo1_ice_g_f4.flt"});
                // The file is opened once and kept open for the life of the shared instance. On
                // failure, the stream stays null and the error is only logged.
                this.etopo1 = new FileStream(str, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception ex)
            {
                ETOPO1.Logger.Error("{0} ({1}, {2})", ex.Message, 39, "Alrinor::Sprout::Geomatics::CoordinateSystems::ETOPO1::ETOPO1");
            }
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
        /// Releases the resources used by the <see cref="ETOPO1"/> and optionally disposes of the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Unlike the geoid provider, this disposal takes no lock, so it can close the
                // stream while another thread is still inside a lookup.
                FileStream fileStream = this.etopo1;
                if (fileStream != null)
                {
                    fileStream.Dispose();
                    this.etopo1 = null;
                }
                this.disposed = true;
            }
            else
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases all of the resources used by the <see cref="ETOPO1"/>.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
