using System;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The kinds of feature information a service server can deliver (combinable).
    /// </summary>
    [Flags]
    public enum WebFeatureInfoKind
    {
        /// <summary>No feature information.</summary>
        None = 0,

        /// <summary>Plain text.</summary>
        Text = 1,

        /// <summary>HTML.</summary>
        Html = 2,

        /// <summary>XML.</summary>
        Xml = 4,

        /// <summary>GML.</summary>
        Gml = 8,

        /// <summary>GeoJSON.</summary>
        GeoJson = 16,

        /// <summary>A feature query result object.</summary>
        FeatureQueryResult = 32,

        /// <summary>Not known (yet).</summary>
        Unknown = 64
    }
}
