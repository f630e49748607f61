using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Workspace {
    /// <summary>
    /// Base interface for objects associated with a single catalog.
    /// </summary>
    public interface IPersistenceCatalog : ICatalogOperationUnitProvider {
        /// <summary>Gets the workspace operation history.</summary>
        /// <value>The operation history.</value>
        IOperationHistory History { get; }

        /// <summary>
        /// Gets the storage reference of this catalog.
        /// </summary>
        IStorageReference Storage { get; }
    }
}
