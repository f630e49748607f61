namespace Alrinor.Sprout.Dom.Persistence
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// <see cref="IGNSSTrack"/> persistence extensions
    /// </summary>
    public static class GNSSTrackExtensions
   {
        #region Fields

        /// <summary>
        /// The logger for this class.
        /// </summary> 
       private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion Fields

        #region Methods

        /// <summary>
        /// Loads all <see cref="Blob"/> objects referenced by the current <paramref name="gnssTrack"/>.
        /// </summary>
        /// <param name="gnssTrack">The current <see cref="IGNSSTrack"/> object.</param>
        /// <param name="operationUnit">The <paramref name="operationUnit"/> used to load the specified <paramref name="gnssTrack"/>.</param>
        /// <returns>The list of all referenced <see cref="Blob"/> objects.</returns>
        public static IEnumerable<Blob> LoadGNSSObservations(this IGNSSTrack gnssTrack, ICatalogOperationUnit operationUnit)
        {
            // This method does not use yield, so these checks throw as soon as it is called. The
            // blobs themselves are still loaded lazily by the observations overload.
            if (gnssTrack == null)
            {
                throw new ArgumentNullException(nameof(gnssTrack));
            }

            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            if (gnssTrack.Observations == null)
            {
                // A track with no observations gives an empty sequence instead of null.
                return Enumerable.Empty<Blob>();
            }

            return gnssTrack.Observations.LoadGNSSObservations(operationUnit);
        }

        /// <summary>
        /// Stores the specified <paramref name="gnssObservationDataFormat"/> and <paramref name="gnssObservationData"/>.
        /// </summary>
        /// <param name="gnssTrack">The current <see cref="IGNSSTrack"/> object.</param>
        /// <param name="operationUnit">The <paramref name="operationUnit"/> used to store the observation data.</param>
        /// <param name="gnssObservationDataFormat">Defines the observation data format.</param>
        /// <param name="gnssObservationData">The observation data to be stored.</param>
        /// <param name="firstEpoch">The first epoch of the observation data.</param>
        /// <param name="lastEpoch">The last epoch of the observation data.</param>
        public static void StoreGNSSObservations(this IGNSSTrack gnssTrack, ICatalogOperationUnit operationUnit, string gnssObservationDataFormat, byte[] gnssObservationData, GPSTime firstEpoch, GPSTime lastEpoch)
        {
            if (gnssTrack == null)
            {
                throw new ArgumentNullException(nameof(gnssTrack));
            }

            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            if (gnssObservationData == null)
            {
                throw new ArgumentNullException(nameof(gnssObservationData));
            }

            // -1 tells the observations store to append. It becomes 0 only when the new chunk
            // starts before everything already stored, so that chunk is placed first.
            var index = -1;
            if (gnssTrack.Observations == null)
            {
                // The first store fixes the data format for the track. Every later chunk must use
                // exactly the same format string, compared ordinally and case-sensitively.
                gnssTrack.Observations = new GNSSObservations { DataFormat = gnssObservationDataFormat, FirstEpoch = firstEpoch, LastEpoch = lastEpoch };
            }
            else if (!string.Equals(gnssObservationDataFormat, gnssTrack.Observations.DataFormat))
            {
                throw new ArgumentException("Wrong observation data format.", nameof(gnssObservationDataFormat));
            }
            else
            {
                // A null firstEpoch leaves the stored first epoch unchanged and keeps the append
                // position.
                if (firstEpoch != null)
                {
                    if (gnssTrack.Observations.FirstEpoch == null)
                    {
                        gnssTrack.Observations.FirstEpoch = firstEpoch;
                    }
                    else if (gnssTrack.Observations.FirstEpoch > firstEpoch)
                    {
                        // The warning is logged when the new chunk ends after the stored first
                        // epoch, meaning it overlaps data already stored. The chunk is still
                        // stored.
                        if (lastEpoch != null && lastEpoch > gnssTrack.Observations.FirstEpoch)
                        {
                            Logger.Warn("The received last epoch was earlier than the last stored last epoch.");
                        }

                        gnssTrack.Observations.FirstEpoch = firstEpoch;
                        // Prepending keeps BlobKeys in time order when an earlier chunk arrives
                        // after later ones.
                        index = 0;
                    }
                }

                // The last epoch only ever moves forward. A chunk that ends earlier than the
                // stored last epoch leaves it unchanged.
                if (lastEpoch != null)
                {
                    if (gnssTrack.Observations.LastEpoch != null)
                    {
                        if (lastEpoch > gnssTrack.Observations.LastEpoch)
                        {
                            gnssTrack.Observations.LastEpoch = lastEpoch;
                        }
                    }
                    else
                    {
                        gnssTrack.Observations.LastEpoch = lastEpoch;
                    }
                }
            }

            // The position in the key list is decided only by firstEpoch. A chunk that falls
            // inside the stored range is appended, not placed by its time.
            gnssTrack.Observations.StoreGNSSObservations(operationUnit, index, gnssObservationData);
        }

        #endregion Methods
    }
}
