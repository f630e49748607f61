using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Workspace {
    /// <summary>
    /// Represents a project catalog, i.e. the catalog with all the Geo and Meta objects
    /// of a specific project.
    /// </summary>
    public interface IProjectCatalog : IPersistenceCatalog {
        /// <summary>Gets the project reference.</summary>
        /// <value>The project reference.</value>
        IProjectReference ProjectReference { get; }

        /// <summary>Deletes the project content.</summary>
        void DeleteContent();

        /// <summary>Persists the catalog metadata.</summary>
        void PersistMetadata();
    }
}
