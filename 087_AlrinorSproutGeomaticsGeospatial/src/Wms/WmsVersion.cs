namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    /// <summary>
    /// The versions of the Web Map Service (WMS) that are read.
    /// </summary>
    public enum WmsVersion
    {
        /// <summary>Not known (yet).</summary>
        Unknown,

        /// <summary>WMS 1.0.0.</summary>
        Version100,

        /// <summary>WMS 1.0.7.</summary>
        Version107,

        /// <summary>WMS 1.1.0.</summary>
        Version110,

        /// <summary>WMS 1.1.1.</summary>
        Version111,

        /// <summary>WMS 1.3.0.</summary>
        Version130
    }
}
