namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The versions of the Catalogue Service for the Web (CSW) that are read.
    /// </summary>
    public enum CswVersion
    {
        /// <summary>Not known (yet).</summary>
        Unknown,

        /// <summary>CSW 2.0.2.</summary>
        Version202
    }
}
