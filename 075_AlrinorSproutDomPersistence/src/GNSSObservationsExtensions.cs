namespace Alrinor.Sprout.Dom.Persistence
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// <see cref="IGNSSObservations"/> persistence extensions
    /// </summary>
    public static class GNSSObservationsExtensions
    {
        /// <summary>
        /// Loads all <see cref="Blob"/> objects referenced by the current <paramref name="gnssObservations"/>.
        /// </summary>
        /// <param name="gnssObservations">The current <see cref="IGNSSObservations"/> object.</param>
        /// <param name="operationUnit">The <paramref name="operationUnit"/> used to load the specified <paramref name="gnssObservations"/>.</param>
        /// <returns>The list of all referenced <see cref="Blob"/> objects.</returns>
        public static IEnumerable<Blob> LoadGNSSObservations(this IGNSSObservations gnssObservations, ICatalogOperationUnit operationUnit)
        {
            // Because this method uses yield return, none of these checks run until the result is
            // first enumerated, not when the method is called.
            if (gnssObservations == null)
            {
                throw new ArgumentNullException(nameof(gnssObservations));
            }

            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            // A null key list yields an empty sequence rather than throwing.
            if (gnssObservations.BlobKeys != null)
            {
                foreach (var item in gnssObservations.BlobKeys)
                {
                    // Blobs are loaded lazily, one per key, in the order of BlobKeys, which is the
                    // order the chunks are meant to be read back.
                    yield return operationUnit.LoadBlob(item);
                }
            }
        }

        /// <summary>
        /// Stores the specified <paramref name="gnssObservationData"/>.
        /// </summary>
        /// <param name="gnssObservations">The current <see cref="IGNSSObservations"/> object.</param>
        /// <param name="operationUnit">The <paramref name="operationUnit"/> used to store the specified <paramref name="gnssObservations"/>.</param>
        /// <param name="insertionIndex">The index of the <paramref name="gnssObservationData"/> to be stored.</param>
        /// <param name="gnssObservationData">The observation data to be stored.</param>
        public static void StoreGNSSObservations(this IGNSSObservations gnssObservations, ICatalogOperationUnit operationUnit, int insertionIndex, byte[] gnssObservationData)
        {
            if (gnssObservations == null)
            {
                throw new ArgumentNullException(nameof(gnssObservations));
            }

            // The data format must already be set on the observations before any chunk is stored.
            // The track-level store sets it when it creates the observations.
            if (!string.IsNullOrEmpty(gnssObservations.DataFormat))
            {
                if (operationUnit != null)
                {
                    if (gnssObservationData != null)
                    {
                        // The key list is created on the first store, so callers never need to
                        // initialise it.
                        if (gnssObservations.BlobKeys == null)
                        {
                            gnssObservations.BlobKeys = new List<string>();
                        }

                        var blob = new Blob(gnssObservationData);
                        // Any index outside 0..Count-1, such as -1, appends the key. For example,
                        // with 3 keys, 0 prepends, 2 inserts before the last key, and 3 or -1
                        // appends.
                        if (insertionIndex >= 0 && insertionIndex < gnssObservations.BlobKeys.Count)
                        {
                            // The blob's id is generated and written onto the blob before it is
                            // put, so the stored key and the blob in the catalog share the same
                            // id.
                            gnssObservations.BlobKeys.Insert(insertionIndex, blob.GenerateAndUpdateId(operationUnit));
                        }
                        else
                        {
                            gnssObservations.BlobKeys.Add(blob.GenerateAndUpdateId(operationUnit));
                        }

                        operationUnit.Put(blob, true);
                    }
                    else
                    {
                        throw new ArgumentNullException(nameof(gnssObservationData));
                    }
                }
                else
                {
                    throw new ArgumentNullException(nameof(operationUnit));
                }
            }
            else
            {
                throw new ArgumentException("The observation data format is not defined.", nameof(gnssObservations));
            }
        }
    }
}
