namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The URN prefixes that come before the object type.
    /// </summary>
    internal abstract partial class OgcUrnObjectTypes
    {
        /// <summary>The prefix of OGC definition URNs.</summary>
        public const string GeographicCrsPrefix = "urn:ogc:def:";

        /// <summary>The prefix of the experimental OGC definition URNs.</summary>
        public const string ProjectedCrsPrefix = "urn:x-ogc:def:";
    }
}
