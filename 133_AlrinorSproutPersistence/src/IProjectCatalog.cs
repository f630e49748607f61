using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// An <see cref="IProjectCatalog"/> interface describes a business contract and associated behaviors for access to data.
    /// </summary>
    public interface IProjectCatalog : IPersistenceCatalog
    {
        /// <summary>
        /// Gets the <see cref="IProjectReference"/> associated with the catalog.
        /// </summary>
        IProjectReference ProjectReference { get; }

        /// <summary>
        /// Deletes the contents of both inventions.
        /// </summary>
        void DeleteContents();

        /// <summary>
        /// Persists the metadata of this catalog to the associated storage.
        /// </summary>
        void PersistMetadata();
    }
}
