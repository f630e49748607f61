namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Parts that result from breaking the URI into component pieces.
    /// </summary>
    public class UriParts
    {
        /// <summary>
        /// These are set only in the constructor, so an instance never changes after it is built.
        /// </summary>
        readonly string _location;
        readonly string _query;
        readonly string _fragment;

        /// <summary>
        /// Constructor handed all three parts.
        /// </summary>
        public UriParts(string location, string query, string fragment)
        {
            // Values are stored as given, with no checks or defaults, so any part may be null.
            _location = location;
            _query = query;
            _fragment = fragment;
        }

        /// <summary>
        /// Gets the location part of the URI (The before query and fragment part as defined by the RFC).
        /// </summary>
        public string Location
        {
            get { return _location; }
        }

        /// <summary>
        /// Gets the query part of the URI (The query part (starting with a '?' if present) as defined by the RFC)
        /// </summary>
        public string Query
        {
            get { return _query; }
        }

        /// <summary>
        /// Gets the fragment part of the URI (The fragment part (starting with a '#' if present) as defined by the RFC).
        /// </summary>
        public string Fragment
        {
            get { return _fragment; }
        }
    }
}
