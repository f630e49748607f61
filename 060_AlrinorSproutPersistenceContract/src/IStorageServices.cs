namespace Alrinor.Sprout.Persistence.Contracts
{
    /// <summary>
    /// Copies whole catalogs between two providers and returns the count of copied items.
    /// </summary>
    public interface IStorageServices
    {
        /// <summary>
        /// Copies entities from source storage to target storage.
        /// </summary>
        /// <param name="sourceCatalog">source storage</param>
        /// <param name="targetCatalog">target storage</param>
        /// <param name="copyMode">Describes if the catalog needs to be copied compact, copied as template(empty) or as is</param>
        long Copy(ICatalogOperationUnitProvider sourceCatalog, ICatalogOperationUnitProvider targetCatalog, CopyMode copyMode);
    }

    /// <summary>
    /// Default copies the catalog as is, Compact copies it compacted, and Template produces an
    /// empty catalog.
    /// </summary>
    public enum CopyMode
    {
        Default,

        Compact,

        Template,

        /// <summary>Copies every entity (a new project from a template catalog).</summary>
        All,

        /// <summary>Copies the entities with their expanded attributes (a project saved under a new name).</summary>
        AttributeExpansionModified,

        /// <summary>Copies the entities unchanged (a project saved as a template).</summary>
        SaveSame,

        /// <summary>Copies the entities without the audit log, except archive and project creation entries, and without blobs nothing references.</summary>
        WithoutHistory,

        /// <summary>Like <see cref="WithoutHistory"/>, but leaves out the archive entries and the results with their blobs as well.</summary>
        WithoutHistoryExceptImport
    }
}
