namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs
{
    /// <summary>
    /// The WFS versions a server can speak, in ascending order.
    /// </summary>
    public enum WfsVersion
    {
        /// <summary>Not known (yet).</summary>
        Unknown,

        /// <summary>WFS 1.0.0.</summary>
        Version100,

        /// <summary>WFS 1.1.0.</summary>
        Version110,

        /// <summary>WFS 1.1.3.</summary>
        Version113,

        /// <summary>WFS 2.0.0.</summary>
        Version200,

        /// <summary>WFS 2.0.1.</summary>
        Version201,

        /// <summary>WFS 2.0.2.</summary>
        Version202
    }
}
