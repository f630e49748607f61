using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Class to describe the location and format of an SSI-like dataset.
    /// </summary>
    public class FormatLocationPattern
    {
        /// <summary>
        /// An identifier that distinguishes the format.  It is application defined.
        /// </summary>
        private readonly string _FormatId;

        /// <summary>
        /// A collection of patterns for identifying where data in this
        /// format it may be stored.
        /// </summary>
        private readonly IEnumerable<LocationPattern> _LocationPatterns;

        /// <summary>
        /// Gets the identifier for this format.
        /// </summary>
        public string FormatId
        {
            // This is handed back exactly as the constructor received it, including null.
            get { return _FormatId; }
        }

        /// <summary>
        /// Gets the possible locations where data in this format may be found.
        /// </summary>
        public IEnumerable<LocationPattern> Patterns
        {
            // When the single-pattern constructor was used, this is a lazy iterator, and each
            // enumeration yields the same one pattern again.
            get { return _LocationPatterns; }
        }

        /// <summary>
        /// Creates a single member generator.
        /// </summary>
        /// <param name="pattern">The member to return.</param>
        /// <returns>A generator for the given member.</returns>
        private static IEnumerable<LocationPattern> _LocationForYield(LocationPattern pattern)
        {
            // The iterator method lets one pattern be handed to the constructor that takes a
            // collection without building a list or an array.
            yield return pattern;
        }

        /// <summary>
        /// Constructor where there is a single pattern.
        /// </summary>
        /// <param name="formatId">The identifier of the format.</param>
        /// <param name="pattern">The pattern for locating the format.</param>
        public FormatLocationPattern(string formatId, LocationPattern pattern) :
            this(formatId, _LocationForYield(pattern)) { }

        /// <summary>
        /// Constructor where there are multiple patterns.
        /// </summary>
        /// <param name="formatId">The identifier of the format.</param>
        /// <param name="patterns">A collection of patterns for locating the format.</param>
        public FormatLocationPattern(string formatId, IEnumerable<LocationPattern> patterns)
        {
            _FormatId = formatId;
            // The collection is kept by reference, so anything the caller later changes in it
            // shows up through Patterns.
            _LocationPatterns = patterns;
        }
    }
}
