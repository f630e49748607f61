using System;
using System.IO;
using System.Threading;

using NLog;

using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// Represents an undulation provider that uses four geoid field files as its data sources.
    /// </summary>
    public class GeoidFieldFileUndulationProvider : IGeoidUndulationProvider, IDisposable
    {
        /// <summary>
        /// Synchronizes thread access to resources managed by this type.
        /// </summary>
        private readonly object syncRoot;

        /// <summary>
        /// true if this instance is disposed; otherwise, false.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Northeast.
        /// </summary>
        private GeoidFieldFile gemNE;

        /// <summary>
        /// Northwest.
        /// </summary>
        private GeoidFieldFile gemNW;

        /// <summary>
        /// Southeast.
        /// </summary>
        private GeoidFieldFile gemSE;

        /// <summary>
        /// Southwest.
        /// </summary>
        private GeoidFieldFile gemSW;

        /// <summary>
        /// The logger for <see cref="GeoidFieldFileUndulationProvider"/>.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Attempts to retrieve an undulation.
        /// </summary>
        /// <param name="latitude">
        /// The geodetic latitude, in radians.
        /// </param>
        /// <param name="longitude">
        /// The geodetic longitude, in radians.
        /// </param>
        /// <param name="cancellationToken">
        /// A <see cref="CancellationToken"/> that can be canceled to abort this operation.
        /// </param>
        /// <param name="undulation">
        /// Set to the undulation in meters, or NaN if this operation fails.
        /// </param>
        /// <returns>
        /// true if the undulation is retrieved; otherwise, false.
        /// </returns>
        public virtual Boolean TryGetUndulation(Double latitude, Double longitude, CancellationToken cancellationToken, out Double undulation)
        {
            // Disposal is checked before the try block, so ObjectDisposedException reaches the
            // caller instead of being swallowed as a failed lookup.
            this.ThrowIfDisposed();
            try
            {
                lock (this.syncRoot)
                {
                    GeoidFieldFile geoidFieldFile;
                    // The quadrant is picked by sign alone: a latitude of exactly 0.0 counts as
                    // north and a longitude of exactly 0.0 counts as east.
                    if (latitude < 0.0)
                    {
                        geoidFieldFile = longitude < 0.0 ? this.gemSW : this.gemSE;
                    }
                    else
                    {
                        geoidFieldFile = longitude < 0.0 ? this.gemNW : this.gemNE;
                    }
                    // A quadrant whose file failed to open in the constructor stays null, and the
                    // lookup for it falls through to NaN and false.
                    if (geoidFieldFile != null)
                    {
                        // The lock is held during the calculation, so concurrent lookups run one
                        // at a time even when they fall in different quadrants.
                        Double num = geoidFieldFile.CalculateUndulation(false, latitude, longitude, 0.0);
                        undulation = num;
                        // A NaN from the file is still copied to undulation, so the out value is
                        // NaN whenever the result is false.
                        return !Double.IsNaN(num);
                    }
                }
            }
            catch (Exception)
            {
            }
            // This is reached when the quadrant file is null or when any exception was caught, and
            // gives the same NaN and false result either way.
            undulation = Double.NaN;
            return false;
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="GeoidFieldFileUndulationProvider"/>.
        /// </summary>
        /// <param name="filenames">
        /// The filenames of the data files to incorporate into the instance, in the order of NE, NW, SE, SW.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// filenames is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// filenames does not have exactly four elements.
        /// </exception>
        /// <remarks>
        /// If any of the filenames is null, empty, or otherwise invalid, that data file will not be used for calculations.
        /// </remarks>
        protected GeoidFieldFileUndulationProvider(String[] filenames)
        {
            this.syncRoot = new Object();
            String directoryName;
            if (filenames == null)
            {
                throw new ArgumentNullException("filenames");
            }
            // Exactly four names are required because each index maps to a fixed quadrant: 0 NE, 1
            // NW, 2 SE, 3 SW.
            if (filenames.Length != 4)
            {
                throw new ArgumentException("NE, NW, SE, and SE required", "filenames");
            }
            // Each file is opened separately, so a failure on one file leaves only that quadrant
            // null while the others stay open.
            try
            {
                directoryName = Path.Combine(CoordinateSystemsConfiguration.SharedDataPath, CoordinateSystemsConfiguration.GeoidModelDirectory);
                this.gemNE = GeoidFieldFileUndulationProvider.OpenFieldFile(directoryName, filenames[0]);
                this.gemNW = GeoidFieldFileUndulationProvider.OpenFieldFile(directoryName, filenames[1]);
                this.gemSE = GeoidFieldFileUndulationProvider.OpenFieldFile(directoryName, filenames[2]);
                this.gemSW = GeoidFieldFileUndulationProvider.OpenFieldFile(directoryName, filenames[3]);
            }
            catch (Exception ex)
            {
                // Construction never fails on a missing or bad file; the error is only logged, and
                // lookups for the affected quadrants return false.
                GeoidFieldFileUndulationProvider.Logger.Error("{0} ({1}, {2})", ex.Message, 50, "Alrinor::Sprout::Geomatics::CoordinateSystems::GeoidFieldFileUndulationProvider::GeoidFieldFileUndulationProvider");
            }
        }

        /// <summary>
        /// Opens one geoid field file, logging the error and returning null if it cannot be opened.
        /// </summary>
        private static GeoidFieldFile OpenFieldFile(String directoryName, String filename)
        {
            try
            {
                return new GeoidFieldFile(Path.Combine(directoryName, filename));
            }
            catch (Exception ex)
            {
                GeoidFieldFileUndulationProvider.Logger.Error("{0} ({1}, {2})", ex.Message, 50, "Alrinor::Sprout::Geomatics::CoordinateSystems::GeoidFieldFileUndulationProvider::GeoidFieldFileUndulationProvider");
                return null;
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
        /// Releases the resources used by the <see cref="GeoidFieldFileUndulationProvider"/> and optionally disposes of the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                lock (this.syncRoot)
                {
                    // The flag makes repeated Dispose calls harmless, because the files are
                    // released only on the first call.
                    if (!this.disposed)
                    {
                        GeoidFieldFile geoidFieldFile = this.gemNE;
                        if (geoidFieldFile != null)
                        {
                            geoidFieldFile.Dispose();
                            this.gemNE = null;
                        }
                        GeoidFieldFile geoidFieldFile1 = this.gemNW;
                        if (geoidFieldFile1 != null)
                        {
                            geoidFieldFile1.Dispose();
                            this.gemNW = null;
                        }
                        GeoidFieldFile geoidFieldFile2 = this.gemSE;
                        if (geoidFieldFile2 != null)
                        {
                            geoidFieldFile2.Dispose();
                            this.gemSE = null;
                        }
                        GeoidFieldFile geoidFieldFile3 = this.gemSW;
                        if (geoidFieldFile3 != null)
                        {
                            geoidFieldFile3.Dispose();
                            this.gemSW = null;
                        }
                    }
                    // The flag is set inside the lock, so a lookup already holding the lock
                    // finishes before the files are released.
                    this.disposed = true;
                }
            }
            else
            {
                // The false branch calls Dispose(true) and suppresses finalization, so both
                // branches end up releasing the managed files.
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases all of the resources used by the <see cref="GeoidFieldFileUndulationProvider"/>.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
