namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Resource
{
    /// <summary>
    /// The default attribute values of the WMS 1.0.7 capabilities document (its DTD's defaults).
    /// </summary>
    internal static class Strings
    {
        /// <summary>The version a WMS 1.0.7 capabilities document carries.</summary>
        internal static string DefaultVersion()
        {
            return "1.0.7";
        }

        /// <summary>The update sequence of a capabilities document that gives none.</summary>
        internal static string DefaultUpdateSequence()
        {
            return "0";
        }
    }
}
