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

        Template
    }
}
