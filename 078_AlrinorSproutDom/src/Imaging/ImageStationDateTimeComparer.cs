using System;
using System.Collections.Generic;
using System.Linq;

using NLog;

namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Compares two image stations by their measurend DateTime
    /// </summary>
    [Serializable]
    public sealed class ImageStationDateTimeComparer : IEqualityComparer<IImageStation>, IComparer<IImageStation>
    {
        /// <summary>
        /// The static Lazy field is never serialized, and deserialized copies compare the same way
        /// because the comparer holds no state.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<ImageStationDateTimeComparer> InstanceFactory = new Lazy<ImageStationDateTimeComparer>(() => new ImageStationDateTimeComparer());

        /// <summary>
        /// A comparer instance.
        /// </summary>
        public static ImageStationDateTimeComparer Instance
        {
            // Lazy defaults to thread-safe creation, so concurrent first calls still share one
            // instance.
            get { return InstanceFactory.Value; }
        }

        /// <summary>
        /// Checks if DateTime of current image equals argument.
        /// </summary>
        /// <param name="x">Compare argument 1.</param>
        /// <param name="y">Compare argument 2</param>
        /// <returns>True if both image stations have the same datetime.</returns>
        internal static bool AreEqual(IImageStation x, IImageStation y)
        {
            // The reference check covers both-null, so two null stations count as equal and match
            // GetHashCode returning 0 for null.
            if (x == y) return true; // Same object or both are null
            if (x == null || y == null) return false; // Only one is null
            return x.DateTime() == y.DateTime();
        }

        /// <summary>
        /// Sorts <paramref name="imageStations"/> by <see cref="MetadataProviderExtensions.DateTime"/>.
        /// </summary>
        /// <param name="imageStations">The <see cref="IImageStation"/> to sort.</param>
        /// <returns>The sorted station collection.</returns>
        /// <exception cref="ArgumentNullException"> when <paramref name="imageStations"/> is null</exception>
        /// <seealso cref="OrderByDateTime(System.Collections.Generic.IEnumerable{Alrinor.Sprout.Dom.Imaging.IImageStation})"/>
        public static IEnumerable<IImageStation> OrderByDateTime(IEnumerable<IImageStation> imageStations)
        {
            if (imageStations == null) throw new ArgumentNullException("imageStations");
            // OrderBy is deferred, so a null station only throws from Compare once the result is
            // enumerated, not here.
            return imageStations.OrderBy(t => t, Instance);
        }

        /// <summary>
        /// Compares the measurement time of two image stations.
        /// </summary>
        /// <param name="x">Compare argument 1.</param>
        /// <param name="y">Compare argument 2</param>
        /// <returns>0 if both arguments are the same object. 1 if <paramref name="x"/> is newer otherwise 0 or -1.</returns>
        /// <exception cref="ArgumentNullException">if an argument is null</exception>
        public int Compare(IImageStation x, IImageStation y)
        {
            // Reference check comes before the null checks, so Compare(null, null) returns 0
            // instead of throwing.
            if (x == y) return 0; // Same object or both are null
            if (x == null) throw new ArgumentNullException("x");
            if (y == null) throw new ArgumentNullException("y");
            // Only the capture time decides order, so distinct stations taken at the same moment
            // compare as 0 and keep their relative order under OrderBy.
            return x.DateTime().CompareTo(y.DateTime());
        }

        /// <summary>
        /// Checks if both image stations have the same measurement time.
        /// </summary>
        /// <param name="x">Compare argument 1.</param>
        /// <param name="y">Compare argument 2</param>
        /// <returns>True if both image stations have the same datetime or are both null.</returns>
        public bool Equals(IImageStation x, IImageStation y)
        {
            return AreEqual(x, y);
        }

        /// <summary>
        /// Returns a hash code that corresponds with <see cref="MetadataProviderExtensions.DateTime"/>.
        /// </summary>
        /// <param name="obj">The <see cref="IImageStation"/> to get the has code from.</param>
        /// <returns>0 if <paramref name="obj"/> is null otherwise the<see cref="MetadataProviderExtensions.DateTime"/>'s hash code</returns>
        public int GetHashCode(IImageStation obj)
        {
            // Hashes the same value that Equals compares, so stations that are equal by capture
            // time always land in the same bucket.
            return obj == null ? 0 : obj.DateTime().GetHashCode();
        }
    }
}
