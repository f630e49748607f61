namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// A layer offered by a service server.
    /// </summary>
    public interface IServiceLayer
    {
        /// <summary>Gets the description.</summary>
        string Description { get; }

        /// <summary>Gets the geographic bounding box.</summary>
        GeographicBoundingBox GeographicBoundingBox { get; }

        /// <summary>Gets the name.</summary>
        string Name { get; }

        /// <summary>Gets the title.</summary>
        string Title { get; }
    }
}
