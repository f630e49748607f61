using Alrinor.Sprout.Persistence.Contracts;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Workspace {
    /// <summary>
    /// Represents a workspace global catalog, e.g. user settings catalog.
    /// </summary>
    public interface IGlobalCatalog : IPersistenceCatalog {
        /// <summary>Gets the catalog ID.</summary>
        /// <value>The catalog ID.</value>
        string Id { get; }
    }
}
