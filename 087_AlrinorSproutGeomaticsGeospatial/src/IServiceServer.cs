namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// A (web) service server that delivers maps, tiles or features.
    /// </summary>
    public interface IServiceServer
    {
        /// <summary>Gets the address.</summary>
        string Address { get; }

        /// <summary>Gets the name.</summary>
        string Name { get; }

        /// <summary>Gets the title.</summary>
        string Title { get; }

        /// <summary>Gets the service version.</summary>
        string Version { get; }

        /// <summary>Gets the kind of feature information the server delivers.</summary>
        WebFeatureInfoKind WebFeatureInfoKind { get; }

        /// <summary>Initializes the service server.</summary>
        /// <returns><c>true</c> if the initialization succeeded; otherwise <c>false</c>.</returns>
        bool Initialize();
    }
}
